/*
 * Puts an AIS overview layer on the map, ties its visibility to the IsShowAisDataOverview setting
 * and exposes counts of AIS sources and targets for binding. The constructor adds the layer and
 * binds its visibility, then subscribes to two singletons through weak events. When the overview
 * setting changes, the fleet setting is flipped to its opposite. When user configuration reports
 * new AIS overview data, both counts are recomputed. The count properties raise PropertyChanged
 * only when their value actually changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MapControl;
using JetBrains.Annotations;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Layers;
using Binding = System.Windows.Data.Binding;

namespace ZalroVan.UI.Controllers
{
    internal class AisOverviewController : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Z-index 6 draws this layer above the user object layers, which use priority 5.
        /// </summary>
        private const int AisLayerPriority = 6;
        private readonly AisOverviewLayer _layer = new AisOverviewLayer();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public AisOverviewController(Map map)
        {
            Panel.SetZIndex(_layer, AisLayerPriority);
            map.Children.Add(_layer);

            _layer.SetBinding(UIElement.VisibilityProperty, new Binding("IsShowAisDataOverview") {
                Converter = new System.Windows.Controls.BooleanToVisibilityConverter(),
                Source = CurrentConfiguration.Instance.SettingsToolsState });

            // A weak event subscription lets the long-lived settings singleton hold the controller
            // without keeping it alive.
            System.Windows.WeakEventManager<Configurations.SettingsToolsState, PropertyChangedEventArgs>
                .AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) => {
                    if ("IsShowAisDataOverview" == args.PropertyName)
                    {
                        // Showing the AIS overview turns the fleet off, and hiding it turns the
                        // fleet back on.
                        CurrentConfiguration.Instance.SettingsToolsState.IsShowFleet = !CurrentConfiguration.Instance.SettingsToolsState.IsShowAisDataOverview;
                    }

                });

            System.Windows.WeakEventManager<Configurations.UserConfigurationManager, PropertyChangedEventArgs>
                .AddHandler(Configurations.UserConfigurationManager.Instance, "AisOverviewDataUpdated", (sender, info) => {
                    var targetAndSources = UserConfigurationManager.Instance.GetAisOverviewObjects();

                    // With no overview data, both counts become null, so bound views can tell "no
                    // data" apart from zero.
                    if (targetAndSources == null)
                    {
                        AisSourceCount = null;
                        AisTargetCount = null;
                    }
                    else
                    {
                        // Objects whose IsAisSource is null are counted in neither total. For
                        // example, 3 true, 2 false and 1 null give 3 sources and 2 targets.
                        AisSourceCount = targetAndSources.Count(o => (o.IsAisSource.HasValue && o.IsAisSource.Value));
                        AisTargetCount = targetAndSources.Count(o => (o.IsAisSource.HasValue && !o.IsAisSource.Value));
                    }
                });

        }

        public int? AisSourceCount
        {
            get => _aisSourceCount;
            set {
                // Nullable equality treats null == null as equal, so setting null twice raises
                // only one notification.
                if (_aisSourceCount == value)
                {
                    return;
                }

                _aisSourceCount = value;
                RaisePropertyChanged();
            }
        }

        public int? AisTargetCount {
            get => _aisTargetCount;
            set {
                if (_aisTargetCount == value) {
                    return;
                }

                _aisTargetCount = value;
                RaisePropertyChanged();
            }
        }
        private int? _aisSourceCount;
        private int? _aisTargetCount;

        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, so setters call this with no
            // argument.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
