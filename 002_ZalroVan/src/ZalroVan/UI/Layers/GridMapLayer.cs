using System.Windows;
using MapControl;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Layers
{
    public class GridMapLayer : MapLayer
    {
        /// <summary>
        /// Must be called before use; ParentMap is set here, not taken from the visual tree.
        /// </summary>
        public void Initialize(Map parentMap)
        {
            ParentMap = parentMap;
            ParentMap.ViewportChanged += (sender, args) =>
            {
                Redraw();
            };
        }

        public bool UseShadows { get; set; }


        private double ZoomLevel
        {
            get { return ParentMap.ZoomLevel; }
        }

        public GridMapLayer()
        {
            this.SizeChanged += new SizeChangedEventHandler(GridMapLayer_SizeChanged);
        }

        void GridMapLayer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Redraw();
        }

        public void Redraw()
        {
        }

        /// <summary>
        /// Grid step in degrees, smaller as zoom grows; e.g. zoom 9.5 gives 0.25, 15 minutes.
        /// </summary>
        private double GetStep()
        {
            if (ZoomLevel < 3)      return 45;    // 45 degree grid step
            if (ZoomLevel < 4)      return 20;    // 20 degree grid step
            if (ZoomLevel < 5)      return 10;    // 10 degree grid step
            if (ZoomLevel < 6)      return 5;     // 5 degree grid step
            if (ZoomLevel < 7)      return 2;     // 2 degree grid step
            if (ZoomLevel < 8)      return 1;     // 1 degree grid step
            if (ZoomLevel < 9)      return 0.5;   // 30 min grid step
            if (ZoomLevel < 10)     return 0.25;  // 15 min grid step
            if (ZoomLevel < 11)     return 10.0 / 60.0; // 10 min grid step
            if (ZoomLevel < 13)     return 5.0 / 60.0;  // 5 min grid step
            return 1.0 / 60.0;                          // 1 min grid step
        }

        /// <summary>
        /// Rounds toward zero to a multiple of step, with both scaled by 100000 into ints; e.g.
        /// 12.34 with step 0.25 gives 1234000 / 25000 = 49, so 12.25. Values above about 21474
        /// degrees overflow int.
        /// </summary>
        private double RoundOffToStep(double value, double step)
        {
            const double coeff = 100000;    //Used to eliminate the accuracy loss, caused by data transferring between double and int
            //Construct an integer Pseudo-value containing the double
            int dataHoldingValue = (int)(value * coeff);
            int dataHoldingStep = (int)(step * coeff);
            //Multiply the step by the integral part of a division
            //of the pseudo-value on the pseudo-step (basically form the movable grid)
            return ((dataHoldingValue / dataHoldingStep) * step);                                                                                                                                      
        }
    }
}
