/*
 * Draws a vessel marker by rebuilding the children of LayoutRoot from the current field values and
 * the control's Width and Height. Each property setter stores its value and calls Render, and so
 * does a size change, which means the shapes always match the latest state. A transparent
 * rectangle covers the whole area, and on top of it comes either a diamond for a moored vessel or
 * a hull outline turned to the heading. Every shape gets the control's Tag.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace ZalroVan.UI.Controls
{
    public partial class VesselSymbol : UserControl
    {
        /// <summary>
        /// Fill and outline are kept as a pair; the VesselColor setter always works out the outline
        /// from the fill.
        /// </summary>
        private Color _vesselFillColor;
        private Color _vesselOutlineColor;
        private double _heading;
        private bool _isMoored;
        private bool _simplified;
        /// <summary>
        /// Readonly, so its value can change only in the constructor.
        /// </summary>
        private readonly bool _highlight;

        public VesselSymbol()
        {
            InitializeComponent();
            VesselColor = Colors.White;
            _heading = 0f;
            _isMoored = false;
            _simplified = false;
            _highlight = false;
        }

        public Color VesselColor
        {
            set
            {
                _vesselFillColor = value;
                // Each RGB channel is halved while alpha is kept, so (200, 100, 50) gives an
                // outline of (100, 50, 25).
                _vesselOutlineColor = Color.FromArgb(value.A, (byte)((double)value.R / 2),
                    (byte)((double)value.G / 2), (byte)((double)value.B / 2));
                Render();
            }
        }

        public double Heading
        {
            set
            {
                _heading = value;
                Render();
            }
        }

        public bool IsMoored
        {
            set
            {
                _isMoored = value;
                Render();
            }
        }

        public bool Simplified
        {
            set
            {
                _simplified = value;
                Render();
            }
        }

        private void Render()
        {
            try
            {
                // Clearing first means each render replaces the old shapes instead of piling new
                // ones on top.
                LayoutRoot.Children.Clear();

                // A transparent brush, unlike a null one, can be hit-tested, so a click anywhere
                // in the control lands on an element that carries Tag.
                Rectangle rect = new Rectangle()
                {
                    Width = Width,
                    Height = Height,
                    Fill = new SolidColorBrush(Colors.Transparent),
                    Tag = Tag
                };
                LayoutRoot.Children.Add(rect);

                if (_highlight)
                    RenderHighlight();

                if (_isMoored)
                    RenderAsMoored();
                else
                    RenderAsUnderway();
            }
            catch (Exception)
            { }
        }

        private void RenderHighlight()
        {
            // The gradient runs from opaque white at the centre to transparent blue at the edge.
            Ellipse el = new Ellipse()
            {
                Width = Width,
                Height = Height,
                Fill = new RadialGradientBrush(Color.FromArgb(255, 255, 255, 255), Color.FromArgb(0, 0, 128, 255)),
                Tag = Tag
            };
            LayoutRoot.Children.Add(el);
        }

        private void RenderAsMoored()
        {
            double width = Width;
            double height = Height;
            // The diamond spans 75% of the shorter side, less 2, so a 20 by 16 control gives 16 *
            // 0.75 - 2 = 10.
            double size = ((Height < Width ? Height : Width) * 0.75) - 2;

            var polyline = new Polygon()
            {
                Fill = new SolidColorBrush(_vesselFillColor),
                Stroke = _simplified ? null : new SolidColorBrush(_vesselOutlineColor),
                StrokeThickness = 0.75,
                Tag = Tag
            };
            // The points go top, right, bottom, left and back to top, each half a size away from
            // the centre.
            polyline.Points.Add(new System.Windows.Point(width / 2 + 0, height / 2 - size / 2));
            polyline.Points.Add(new System.Windows.Point(width / 2 + size / 2, height / 2 + 0));
            polyline.Points.Add(new System.Windows.Point(width / 2 + 0, height / 2 + size / 2));
            polyline.Points.Add(new System.Windows.Point(width / 2 - size / 2, height / 2 + 0));
            polyline.Points.Add(new System.Windows.Point(width / 2 + 0, height / 2 - size / 2));
            LayoutRoot.Children.Add(polyline);
        }

        private void RenderAsUnderway()
        {
            double width = Width;
            double height = Height;
            // An underway hull uses the full shorter side less 2, so 20 by 16 gives 14.
            double size = (Height < Width ? Height : Width) - 2;

            // WPF angles are in degrees and turn clockwise, and the bow is the top point, so a
            // heading of 0 points up and 90 points right.
            var transform = new RotateTransform()
            {
                CenterX = width / 2,
                CenterY = height / 2,
                Angle = _heading
            };

            var polyline = new Polygon()
            {
                Fill = new SolidColorBrush(_vesselFillColor),
                Stroke = _simplified ? null : new SolidColorBrush(_vesselOutlineColor),
                StrokeThickness = 0.75,
                RenderTransform = transform,
                Tag = Tag
            };
            // With size 14 the bow is 7 above the centre, and the stern corners are 2.8 either
            // side and 7 below it.
            polyline.Points.Add(new System.Windows.Point(width / 2 + 0, height / 2 - size / 2));
            // The shoulder points at mid-height give the hull straight sides; without them, in
            // simplified mode, the shape is a plain triangle from bow to stern.
            if (!_simplified)
                polyline.Points.Add(new System.Windows.Point(width / 2 + size / 5, height / 2 + 0));
            polyline.Points.Add(new System.Windows.Point(width / 2 + size / 5, height / 2 + size / 2));
            polyline.Points.Add(new System.Windows.Point(width / 2 - size / 5, height / 2 + size / 2));
            if (!_simplified)
                polyline.Points.Add(new System.Windows.Point(width / 2 - size / 5, height / 2 + 0));
            polyline.Points.Add(new System.Windows.Point(width / 2 + 0, height / 2 - size / 2));
            LayoutRoot.Children.Add(polyline);
        }

        /// <summary>
        /// The shapes use fixed coordinates taken from Width and Height, so they have to be rebuilt
        /// whenever the size changes.
        /// </summary>
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            Render();
        }
    }
}
