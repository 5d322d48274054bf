/*
 * Draws piracy incidents as icon markers on a map layer, one per incident that passes the type
 * filter, the time window and the visible map bounds. Initialize wires map size changes, viewport
 * changes and two settings changes to Redraw. Redraw clears the layer and rebuilds every marker
 * from the shared configuration's piracy state. Each marker gets a tooltip and a one-item context
 * menu that copies the same text lines to the clipboard; GetPiracyIncidentDataInfos builds those
 * lines for both. Initialize must run with a map before Redraw, because Redraw reads ParentMap and
 * the symbol dictionary that Initialize fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZalroVan.BL;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Helpers;
using ContextMenu = System.Windows.Controls.ContextMenu;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using Location = MapControl.Location;
using Style = System.Windows.Style;
using ToolTip = System.Windows.Controls.ToolTip;

namespace ZalroVan.UI.Layers
{
    internal class PiracyMapLayer : MapLayer
    {
        /// <summary>
        /// Maps each incident type to its icon. It holds exactly the nine types that
        /// IsTypePassedFilter can let through, so the lookup in Redraw finds a key for every
        /// incident that reaches it.
        /// </summary>
        private Dictionary<PiracyIncidentType, BitmapImage> _incidentTypeSymbol;
        /// <summary>
        /// Built once in Initialize and shared by every marker's context menu. It binds each menu
        /// item's header, command and command parameter to the Name, Action and Parameter of a
        /// ContextAction.
        /// </summary>
        private Style _symbolContextMenuItemContainerStyle;
        /// <summary>
        /// The application's implicit ContextMenu style, looked up in Initialize; it stays null
        /// when no such resource is found, and the menus then use the default look.
        /// </summary>
        private Style _symbolContextMenuStyle;

        /// <summary>
        /// Map subscriptions, icons and styles are set up only when a map is given; the settings
        /// subscription at the end is added even when parentMap is null.
        /// </summary>
        public void Initialize(global::MapControl.Map parentMap)
        {
            if (parentMap != null)
            {
                ParentMap = parentMap;
                parentMap.SizeChanged += OnLayerSizeChanged;
                parentMap.ViewportChanged += (sender, args) => Redraw();
                
                // The dictionary is recreated on each call, so only the icons loaded by the latest
                // call are kept.
                _incidentTypeSymbol = new Dictionary<PiracyIncidentType, BitmapImage>();
                BitmapImage kidnapSymbol = LoadBitmapFromResource("PiracyKidnap.png");
                BitmapImage hijackSymbol = LoadBitmapFromResource("PiracyHijack.png");
                BitmapImage theftSymbol = LoadBitmapFromResource("PiracyTheft.png");
                BitmapImage armRobSymbol = LoadBitmapFromResource("PiracyArmRob.png");
                BitmapImage armAssultSymbol = LoadBitmapFromResource("PiracyArmAssult.png");
                BitmapImage suspAppSymbol = LoadBitmapFromResource("PiracySouspApp.png");
                BitmapImage attRobSymbol = LoadBitmapFromResource("PiracyAttRob.png");
                BitmapImage attBoardSymbol = LoadBitmapFromResource("PiracyAttBoard.png");
                BitmapImage attAttactSymbol = LoadBitmapFromResource("PiracyAttAttack.png");
                _incidentTypeSymbol.Add(PiracyIncidentType.AttemptedRobbery, attRobSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.SuspiciousApproach, suspAppSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.Theft, theftSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.AttemptedAttack, attAttactSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.AttemptedBoarding, attBoardSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.ArmedRobbery, armRobSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.ArmedAssault, armAssultSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.Hijack, hijackSymbol);
                _incidentTypeSymbol.Add(PiracyIncidentType.Kidnap, kidnapSymbol);

                _symbolContextMenuItemContainerStyle = new Style { TargetType = typeof(MenuItem) };
                _symbolContextMenuItemContainerStyle.Setters.Add(new Setter(
                    MenuItem.HeaderProperty, new Binding("Name")));
                _symbolContextMenuItemContainerStyle.Setters.Add(new Setter(
                    MenuItem.CommandProperty, new Binding("Action")));
                _symbolContextMenuItemContainerStyle.Setters.Add(new Setter(
                    MenuItem.CommandParameterProperty, new Binding("Parameter")));

                _symbolContextMenuStyle = TryFindResource(typeof(ContextMenu)) as Style;
            }

            // A weak handler, so the long-lived settings object does not keep this layer alive.
            // Only changes to the local-time and extended-coordinates settings lead to a redraw;
            // every other property name returns early. The redraw is queued on the layer's
            // dispatcher because the event may be raised off the UI thread.
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged",
                (sender, args) =>
                {
                    if ("IsUseLocalTime" != args.PropertyName && "IsExtendedCoordinatesFormat" != args.PropertyName)
                    {
                        return;
                    }

                    Dispatcher.BeginInvoke(new Action(()=>Redraw()));
                });
        }

        private BitmapImage LoadBitmapFromResource(string name)
        {
            // Resolves a name such as "PiracyHijack.png" to Assets/Images/PiracyHijack.png inside
            // the application's own resources.
            return new BitmapImage(new Uri(string.Format("pack://application:,,,/Assets/Images/{0}", name)));
        }

        /// <summary>
        /// Rebuilds all markers from scratch. Old children are removed before any check, so turning
        /// the overlay off, having no user or having no data leaves the layer empty. The brushes
        /// created here are shared by every marker of this pass.
        /// </summary>
        public void Redraw()
        {
            // Transparent background with a zero-width border. Hovering sets the border to 1, so
            // the icon gains a frame in the pushToSide brush.
            SolidColorBrush border = new SolidColorBrush(Colors.Transparent);
            SolidColorBrush pushToSide = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF));

            Children.Clear();

            PiracyState piracyState = CurrentConfiguration.Instance.PiracyState;
            IEnumerable<PiracyIncident> piracyData = piracyState.PiracyIncidentsData;
            // A null IsPiracySwitchedOn counts as switched on; the user-level overlay flag must
            // also be set (offline there is no user, and so no overlay).
            if (piracyData == null || !CurrentConfiguration.Instance.PiracyState.IsPiracySwitchedOn.GetValueOrDefault(true) || CurrentConfiguration.Instance.CurrentUser?.IsPiracyOverlayEnabled != true)
            {
                return;
            }

            // Both ends of the time window are inclusive, so an incident stamped exactly at the
            // start or the end is still shown.
            DateTime startDate = piracyState.FilterStartTimestamp;
            DateTime endDate = piracyState.FilterEndTimestamp;

                // The visible bounds are read once per pass. Incidents outside them get no element
                // at all, so panning depends on the ViewportChanged handler to rebuild the set.
                LocationRect bounding = ParentMap.BoundingRect;
                foreach (PiracyIncident incident in piracyData)
                {
                    // A hidden type skips the location and time checks entirely.
                    if (!IsTypePassedFilter(piracyState, incident.TypeOfIncident))
                        continue;

                    Location realLocation = new Location(incident.Latitude, incident.Longitude);

                    if (incident.Timestamp < startDate || incident.Timestamp > endDate)
                        continue;

                    if (!bounding.IsContain(realLocation))
                        continue;

                    // Stretch.None keeps the icon at its own pixel size at every zoom level.
                    Image symbol = new Image
                    {
                        Source = _incidentTypeSymbol[incident.TypeOfIncident],
                        Stretch = Stretch.None,
                        Opacity = 0.9
                    };

                    Border borderSymbol = new Border
                    {
                        Child = symbol,
                        Background = border,
                        BorderBrush = pushToSide,
                        BorderThickness = new Thickness(0),
                        IsHitTestVisible = true,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Bottom                        
                    };

                    borderSymbol.MouseEnter += (s, e) => { borderSymbol.BorderThickness = new Thickness(1); };
                    borderSymbol.MouseLeave += (s, e) => { borderSymbol.BorderThickness = new Thickness(0); };
                    // The single menu entry passes the incident itself as the command parameter,
                    // which CopyPiracyIncidentInfoToClipboard casts back.
                    borderSymbol.ContextMenu = new ContextMenu
                    {
                        Style = _symbolContextMenuStyle,
                        ItemContainerStyle = _symbolContextMenuItemContainerStyle,
                        ItemsSource = new System.Collections.ObjectModel.ObservableCollection<ContextAction>
                        {
                            new ContextAction(new DelegateCommand(CopyPiracyIncidentInfoToClipboard),
                                "Copy to Clipboard", incident)
                        }
                    };

                    // The bounds test above used the raw coordinates; the location given to the
                    // panel first goes through GeoTools.TryToPutLocationToRect with the same
                    // bounds.
                    MapPanel.SetLocation(borderSymbol, GeoTools.TryToPutLocationToRect(bounding, realLocation));
                    Children.Add(borderSymbol);

                    ToolTip tooltip = new ToolTip
                    {
                        Content = GetTooltipObject(incident),
                        Opacity = 0.8,
                        Background = new SolidColorBrush(Color.FromArgb(0xCC, 0x8, 0x8, 0x8)),
                        Foreground = new SolidColorBrush(Colors.White),
                    };

                    ToolTipService.SetToolTip(borderSymbol, tooltip);
                    // 60000 ms × 10 = 600000 ms, so the tooltip can stay open for up to ten
                    // minutes while the pointer rests on the icon.
                    ToolTipService.SetShowDuration(borderSymbol, 60000 * 10);
                }
        }

        /// <summary>
        /// Adds one TextBlock per info line. With null or empty data the panel stays empty.
        /// </summary>
        private StackPanel GetTooltipObject(PiracyIncident pi)
        {
            StackPanel result = new StackPanel();
            List<string> data = GetPiracyIncidentDataInfos(pi);
            if (data != null && data.Count > 0)
            {
                foreach (string s in data)
                {
                    result.Children.Add(new TextBlock { Text = s });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the lines shared by the tooltip and the clipboard copy, or null for a null
        /// incident. The "---" line separates the fields from the narrative, which is wrapped into
        /// a single multi-line string.
        /// </summary>
        private List<string> GetPiracyIncidentDataInfos(PiracyIncident pi)
        {
            if (pi == null)
            {
                return null;
            }

            List<string> data = new List<string>
            {
                "Incident No.: " + pi.IncidentNumber,
                string.Format("Timestamp: {0}", new DateTimeConverter().Convert(pi.Timestamp, null, "ShowUTC", null)),
                "Type of incident: " + pi.TypeOfIncidentName,
                "Source: " + pi.Source,
                "Area: " + pi.Area,
                string.Format("Latitude: {0}", new LatitudeConverter().Convert(pi.Latitude, null, null, null)),
                string.Format("Longitude: {0}", new LongitudeConverter().Convert(pi.Longitude, null, null, null)),
                "Vessel name: " + pi.VesselName,
                "Vessel flag: " + pi.VesselFlag,
                "Vessel type: " + pi.VesselType,
                "---",
                LineBreakString(pi.Narrative, 50)
            };

            return data;
        }

        /// <summary>
        /// Wraps text at spaces. Words join the current line until adding the next word would pass
        /// lineLimit; the line is then flushed with a newline. Lines keep a trailing space, and
        /// words are never split. Example with a limit of 10 and "aa bbb cccc dd": "aa bbb " builds
        /// up, "aa bbb cccc" is 11 &gt; 10, so "aa bbb " is emitted, and "cccc dd " follows as the
        /// last line.
        /// </summary>
        private string LineBreakString(string original, int lineLimit)
        {
            string[] words = original.Split(' ');

            System.Text.StringBuilder restring = new System.Text.StringBuilder();
            string line = "";

            foreach (string word in words)
            {
                if ((line + word).Length > lineLimit)
                {
                    restring.AppendLine(line);
                    line = "";
                }

                line += word + " ";
            }

            // Flushes the final partial line, which the loop itself never emits.
            if (line.Length > 0)
            {
                restring.AppendLine(line);
            }

            return restring.ToString();
        }

        private void OnLayerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Redraw();
        }

        /// <summary>
        /// Each of the nine known types maps to its own show flag. Any other value returns false,
        /// so a type without an icon never reaches the dictionary lookup in Redraw.
        /// </summary>
        private static bool IsTypePassedFilter(PiracyState piracyState, PiracyIncidentType incidentType)
        {
            switch (incidentType)
            {
                case PiracyIncidentType.ArmedAssault:
                    return piracyState.IsShowArmedAssault;
                case PiracyIncidentType.ArmedRobbery:
                    return piracyState.IsShowArmedRobbery;
                case PiracyIncidentType.AttemptedAttack:
                    return piracyState.IsShowAttemptedAttack;
                case PiracyIncidentType.AttemptedBoarding:
                    return piracyState.IsShowAttemptedBoarding;
                case PiracyIncidentType.AttemptedRobbery:
                    return piracyState.IsShowAttemptedRobbery;
                case PiracyIncidentType.Hijack:
                    return piracyState.IsShowHijack;
                case PiracyIncidentType.Kidnap:
                    return piracyState.IsShowKidnap;
                case PiracyIncidentType.SuspiciousApproach:
                    return piracyState.IsShowSuspiciousApproach;
                case PiracyIncidentType.Theft:
                    return piracyState.IsShowTheft;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Joins the info lines with a tab and CRLF between entries (none before the first) and
        /// puts the result on the clipboard. A parameter that is not an incident, or empty data,
        /// leaves the clipboard untouched.
        /// </summary>
        private void CopyPiracyIncidentInfoToClipboard(object parameter)
        {

            PiracyIncident pi = parameter as PiracyIncident;
            if (pi == null)
            {
                return;
            }

            List<string> data = GetPiracyIncidentDataInfos(pi);
            if (data == null || data.Count <= 0)
            {
                return;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < data.Count; i++)
            {
                sb.Append(i == 0 ? data[i] : "\t\r\n" + data[i]);
            }

            Clipboard.SetText(sb.ToString());
        }
    }
}
