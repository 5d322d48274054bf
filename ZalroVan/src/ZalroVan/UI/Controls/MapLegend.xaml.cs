/*
 * Builds a WPF legend as a two-column grid, with one coloured swatch and one description per
 * legend item. Setting either the ColorTable or the Legend dependency property rebuilds the whole
 * grid through Reinitialize. The two can be set in either order: nothing is drawn until both are
 * non-null and the legend has at least one item. IsNonEmptyLegend reports the result of the last
 * rebuild.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroVan.Configurations;
using Shapes=System.Windows.Shapes;
using Color=System.Windows.Media.Color;
using System.Collections.Generic;

namespace ZalroVan.UI.Controls
{
  public partial class MapLegend : UserControl
  {
    #region Constructor

    public MapLegend()
    {
      InitializeComponent();
    }

    #endregion
    #region Event Handling

    private void Reinitialize()
    {
      // Both the children and the row definitions are cleared, so each rebuild starts from an
      // empty grid instead of adding rows after the old ones.
      ItemsGrid.Children.Clear();
      ItemsGrid.RowDefinitions.Clear();

      IEnumerable<MapLegendItem> legend = Legend;

      // An empty or incomplete input still leaves the grid cleared and sets the flag to false, so
      // a stale legend never remains visible.
      if (ColorTable == null || legend == null || !legend.Any())
      {
        IsNonEmptyLegend = false;
        return;
      }
      IsNonEmptyLegend = true;

      int rowIndex = 0;

      IColorTable ct = ColorTable;

      foreach(MapLegendItem mli in legend)
      {
        ItemsGrid.RowDefinitions.Add(new RowDefinition{Height=GridLength.Auto});

        // Color is a struct, so each copy below is changed on its own. The table's alpha is
        // replaced, while the RGB values are kept. For example, opaque red (255,255,0,0) gives a
        // stroke of (200,255,0,0) and a fill of (150,255,0,0).
        Color c = ct.GetColor(mli.FeatureType);
        Color darkerColor = c;
        darkerColor.A = 200;
        Color lighterColor = c;
        lighterColor.A = 150;
        Shapes.Rectangle rect = new Shapes.Rectangle
        {
          Stroke=new SolidColorBrush(darkerColor),
          Fill=new SolidColorBrush(lighterColor),
          Width=40,
          Height=25,
          HorizontalAlignment=HorizontalAlignment.Left,
          VerticalAlignment=VerticalAlignment.Center,
          Margin=new Thickness(10,10,0,0)
        };
        Grid.SetRow(rect,rowIndex);
				Grid.SetColumn(rect,0);
        ItemsGrid.Children.Add(rect);

        TextBlock tb = new TextBlock
        {
          Text = mli.Description,
          TextAlignment = TextAlignment.Left,
          TextWrapping= TextWrapping.Wrap,
          Margin=new Thickness(0,10,10,0),
          Foreground=new SolidColorBrush(Color.FromArgb(170,255,255,255))
				};
        Grid.SetRow(tb,rowIndex);
				Grid.SetColumn(tb,1);
        ItemsGrid.Children.Add(tb);

        // This keeps the row index in step with the row definition added at the top of this loop
        // pass.
        ++rowIndex;
      }
    }

    #endregion
    #region Public Properties

    public static readonly DependencyProperty ColorTableProperty =
      DependencyProperty.Register("ColorTable", typeof(IColorTable), typeof(MapLegend), new PropertyMetadata(null, OnColorTableChanged));

    public IColorTable ColorTable
    {
      get { return (IColorTable)GetValue(ColorTableProperty); }
      set { SetValue(ColorTableProperty, value); }
    }

    #endregion
    #region Public Properties

    public static readonly DependencyProperty LegendProperty =
      DependencyProperty.Register("Legend", typeof(IEnumerable<MapLegendItem>), typeof(MapLegend), new PropertyMetadata(null, OnLegendChanged));

    public IEnumerable<MapLegendItem> Legend
    {
      get { return (IEnumerable<MapLegendItem>)GetValue(LegendProperty); }
      set { SetValue(LegendProperty, value); }
    }

    #endregion
    #region Public Properties

    public static readonly DependencyProperty IsNonEmptyLegendProperty =
      DependencyProperty.Register("IsNonEmptyLegend", typeof(bool), typeof(MapLegend), new PropertyMetadata(false));

    /// <summary>
    /// This is written only by Reinitialize and defaults to false, so it can serve as a binding
    /// source.
    /// </summary>
    public bool IsNonEmptyLegend
    {
      get { return (bool)GetValue(IsNonEmptyLegendProperty); }
      set { SetValue(IsNonEmptyLegendProperty, value); }
    }

    #endregion
    #region Implementation

    /// <summary>
    /// Both change callbacks rebuild everything, because the swatch colours depend on the table and
    /// the items together.
    /// </summary>
    private static void OnColorTableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      MapLegend control = (MapLegend)d;
      control.Reinitialize();
    }

    private static void OnLegendChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      MapLegend control = (MapLegend)d;
      control.Reinitialize();
    }

    #endregion
  }
}
