using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Base of the vessel panel's modules. Activate and Deactivate run the module's own routine
    /// under one lock and keep IsActivated; a module may refuse to deactivate and hand back an
    /// action that reactivates what it had shut.
    /// </summary>
    internal abstract class ModuleActivatorDeactivator : INotifyPropertyChanged
    {
        private readonly object _syncObject = new object();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsActivated { get; private set; }

        public void Activate()
        {
            lock (_syncObject)
            {
                if (IsActivated)
                    return;

                IsActivated = true;
                ActivateInternal();
            }
            RaisePropertyChanged(nameof(IsActivated));
        }

        public bool Deactivate(Action postDeactivationAction, out Action reactivationAction)
        {
            lock (_syncObject)
            {
                reactivationAction = null;
                if (!IsActivated)
                    return true;

                if (!DeactivateInternal(postDeactivationAction, out reactivationAction))
                    return false;

                IsActivated = false;
            }
            RaisePropertyChanged(nameof(IsActivated));
            return true;
        }

        protected abstract void ActivateInternal();

        protected abstract bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction);

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
