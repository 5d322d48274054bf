using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Toggle button with the ablitity to activate/deactivate sibling buttons in the same parent container
    /// </summary>
    // from http://stackoverflow.com/questions/3483005/what-is-the-preferred-way-to-deactivate-already-active-toggle-button-in-wpf
    internal class ToggleButtonEx: ToggleButton
    {
        public delegate void ActivateDelegate();

        /// <summary>
        /// Returning false vetoes the sibling's deactivation and keeps this button unchecked;
        /// postActivateAction lets the handler retry this toggle later, and reactivationAction is
        /// queued to restore the sibling.
        /// </summary>
        public delegate bool DeactivateDelegate(Action postActivateAction, out Action reactivationAction);

        public static readonly DependencyProperty ActivateDelegateProperty =
            DependencyProperty.Register("Activate", typeof(ActivateDelegate), typeof(ToggleButtonEx),
                new PropertyMetadata(null));

        public static readonly DependencyProperty DeactivateDelegateProperty = DependencyProperty.Register("Deactivate",
            typeof(DeactivateDelegate), typeof(ToggleButtonEx), new PropertyMetadata(null));

        /// <summary>
        /// Filled once per template application, so it only holds siblings present in the parent
        /// Panel at that time.
        /// </summary>
        private readonly List<ToggleButtonEx> _siblings = new List<ToggleButtonEx>();

        public override void OnApplyTemplate()
        {
            // Gather the sibling ToggleButtons that participate in exclusive activation, which are all ToggleButtons of the same parent
            // We will need these to control deactivation when one of them is activated
            base.OnApplyTemplate();

            // Add its sibling ToggleButtons
            (Parent as Panel)?.Children.OfType<ToggleButtonEx>().Where(p => !Equals(p)).ToList().ForEach(_siblings.Add);
        }

        public ActivateDelegate Activate
        {
            get { return (ActivateDelegate) GetValue(ActivateDelegateProperty); }
            set { SetValue(ActivateDelegateProperty, value); }
        }

        public DeactivateDelegate Deactivate
        {
            get { return (DeactivateDelegate) GetValue(DeactivateDelegateProperty); }
            set { SetValue(DeactivateDelegateProperty, value); }
        }

        /// <summary>
        /// Pressing an already checked button does nothing, so it can only be switched off by
        /// activating a sibling.
        /// </summary>
        protected override void OnToggle()
        {
            if (IsChecked.GetValueOrDefault())
                return;

            foreach (var sibling in _siblings)
            {
                if (!sibling.IsChecked.GetValueOrDefault())
                    continue;

                Action reactivationAction;
                // A null Deactivate always allows the switch. The retry callback re-runs OnToggle
                // through the dispatcher, so it happens after the handler returns.
                if (sibling.Deactivate == null || sibling.Deactivate(() => Dispatcher.BeginInvoke((Action) OnToggle),
                                                                 out reactivationAction))
                    // As the current value, so a binding of the sibling's IsChecked stays in place.
                    sibling.SetCurrentValue(IsCheckedProperty, false);
                else
                {
                    // Action may return an action to enable the prior toggle
                    if (reactivationAction != null)
                        Dispatcher.BeginInvoke(reactivationAction);

                    // One veto stops the loop, so siblings already unchecked stay unchecked and
                    // this button is never checked.
                    return;
                }
            }

            base.OnToggle();
            // Activate is queued on the dispatcher, so it runs after the check state has changed.
            var activate = Activate;
            if (activate != null)
                Dispatcher.BeginInvoke(activate);
        }
    }
}
