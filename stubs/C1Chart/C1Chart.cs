// Stand-in for the C1.Win.C1Chart chart control (a commercial library that cannot be had
// here): only the members Solution_Form uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
    public enum Chart2DTypeEnum { XYPlot }
    public enum FitTypeEnum { Line }
    public enum LinePatternEnum { Solid }
    public enum SymbolShapeEnum { None }
    public enum CompassEnum { North, South, East, West }

    public class C1Chart : Control, ISupportInitialize
    {
        private const string cs_Todo = "The C1Chart stand-in is filled by the Solution screen issue.";

        public string PropBag { get; set; }
        public List<ChartGroup> ChartGroups { get; } = new List<ChartGroup>();
        public ChartArea ChartArea { get; } = new ChartArea();
        public Legend Legend { get; } = new Legend();
        public object DataSource { get; set; }

        public C1Chart() { throw new NotImplementedException(cs_Todo); }

        public void BeginInit() { throw new NotImplementedException(cs_Todo); }
        public void EndInit() { throw new NotImplementedException(cs_Todo); }
        public Image GetImage(ImageFormat p_fmt) { throw new NotImplementedException(cs_Todo); }
        public void SaveImage(string ps_Path, ImageFormat p_fmt) { throw new NotImplementedException(cs_Todo); }
    }

    public class ChartGroup
    {
        public Chart2DTypeEnum ChartType { get; set; }
        public bool Stacked { get; set; }
        public bool Use3D { get; set; }
        public ChartData ChartData { get; } = new ChartData();
    }

    public class ChartData
    {
        public ChartDataSeriesCollection SeriesList { get; } = new ChartDataSeriesCollection();
    }

    public class ChartDataSeriesCollection : List<ChartDataSeries> { }

    public class ChartDataSeries
    {
        public FitTypeEnum FitType { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public SymbolStyle SymbolStyle { get; } = new SymbolStyle();
        public string Label { get; set; }
        public ChartDataArray X { get; } = new ChartDataArray();
        public ChartDataArray Y { get; } = new ChartDataArray();
    }

    public class LineStyle
    {
        public LinePatternEnum Pattern { get; set; }
        public Color Color { get; set; }
        public int Thickness { get; set; }
    }

    public class SymbolStyle
    {
        public SymbolShapeEnum Shape { get; set; }
    }

    public class ChartDataArray
    {
        public string DataField { get; set; }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        public string Text { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public double UnitMajor { get; set; }
    }

    public class Legend
    {
        public bool Visible { get; set; }
        public CompassEnum Compass { get; set; }
    }
}
