using System.Windows;
using System.Windows.Input;
using MapControl;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// A position edited as a latitude and a longitude box. GeoLocation stays null until it is
    /// set or the user edits one of the boxes.
    /// </summary>
    public partial class GeoLocationControl
    {
        public static readonly DependencyProperty GeoLocationProperty = DependencyProperty.Register(
            nameof(GeoLocation), typeof(Location), typeof(GeoLocationControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnGeoLocationPropertyChanged));

        private bool _isEditing;

        public GeoLocationControl()
        {
            InitializeComponent();
            LongitudeControl.Type = LatLonControl.ControlType.Longitude;
            LatitudeControl.GeoCoordinateChanged += OnGeoCoordinateChanged;
            LongitudeControl.GeoCoordinateChanged += OnGeoCoordinateChanged;
            // The boxes keep the Tab key to themselves, so focus is moved here: from the latitude
            // to the longitude, and from there out of the control.
            LatitudeControl.TabPressed += () => LongitudeControl.Focus();
            LongitudeControl.TabPressed += () => LongitudeControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        public Location GeoLocation
        {
            get { return (Location)GetValue(GeoLocationProperty); }
            set { SetValue(GeoLocationProperty, value); }
        }

        private void OnGeoCoordinateChanged()
        {
            _isEditing = true;
            GeoLocation = new Location(LatitudeControl.GeoCoordinate, LongitudeControl.GeoCoordinate);
            _isEditing = false;
        }

        private static void OnGeoLocationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (GeoLocationControl)d;
            var location = e.NewValue as Location;
            if (control._isEditing || location == null)
                return;
            control.LatitudeControl.GeoCoordinate = location.Latitude;
            control.LongitudeControl.GeoCoordinate = location.Longitude;
        }
    }
}
