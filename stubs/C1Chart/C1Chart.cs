// Stand-in for the C1.Win.C1Chart chart control (a commercial library that cannot be had
// here): only the members Solution_Form uses. The series come from PropBag, one line
// "Series=<label>" each; the control draws the bound series as lines over the axes, with the
// axis texts and the legend, on screen and into GetImage / SaveImage.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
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
        private string ms_PropBag;
        private object mo_DataSource;

        public List<ChartGroup> ChartGroups { get; } = new List<ChartGroup> { new ChartGroup() };
        public ChartArea ChartArea { get; } = new ChartArea();
        public Legend Legend { get; } = new Legend();

        public C1Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Design-time series: each "Series=label" line adds one series to the first group.
        /// </summary>
        public string PropBag
        {
            get { return ms_PropBag; }
            set
            {
                ms_PropBag = value;
                ChartDataSeriesCollection l_List = ChartGroups[0].ChartData.SeriesList;
                l_List.Clear();
                foreach (string ls_Line in (value ?? "").Split('\n'))
                    if (ls_Line.Trim().StartsWith("Series="))
                        l_List.Add(new ChartDataSeries { Label = ls_Line.Trim().Substring(7) });
            }
        }

        public object DataSource
        {
            get { return mo_DataSource; }
            set { mo_DataSource = value; Invalidate(); }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>
        /// GetImage ignores p_fmt here and always draws a Bitmap the size of the control, at least
        /// 1 by 1, so SaveImage only converts the format on save; the real C1Chart builds the image
        /// in the requested format.
        /// </summary>
        public Image GetImage(ImageFormat p_fmt)
        {
            Bitmap l_Bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(l_Bmp))
                Render(g);
            return l_Bmp;
        }

        public void SaveImage(string ps_Path, ImageFormat p_fmt)
        {
            using (Image l_Img = GetImage(p_fmt))
                l_Img.Save(ps_Path, p_fmt);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics);
        }

        #region "描画"
        private void Render(Graphics g)
        {
            g.Clear(BackColor);
            List<ChartDataSeries> l_Series = ChartGroups[0].ChartData.SeriesList;
            int li_LegendH = Legend.Visible ? 18 * ((l_Series.Count + 1) / 2) : 0;
            Rectangle l_Plot = new Rectangle(58, 10, Width - 72, Height - 58 - li_LegendH);
            if (l_Plot.Width <= 0 || l_Plot.Height <= 0)
                return;
            Axis lx = ChartArea.AxisX, ly = ChartArea.AxisY;
            g.DrawRectangle(Pens.Black, l_Plot);
            DrawTicks(g, lx, l_Plot, true);
            DrawTicks(g, ly, l_Plot, false);
            g.DrawString(lx.Text, Font, Brushes.Black, l_Plot.Left + l_Plot.Width / 2 - g.MeasureString(lx.Text, Font).Width / 2, l_Plot.Bottom + 18);
            g.DrawString(ly.Text, Font, Brushes.Black, 2, 0);

            for (int i = 0; i < l_Series.Count; i++)
            {
                ChartDataSeries l_S = l_Series[i];
                // Only Color and Thickness are read. Pattern, SymbolStyle.Shape, FitType and the
                // group's ChartType, Stacked and Use3D change nothing, so every series is drawn as
                // a solid line without symbols, whereas the real control honours those settings.
                using (Pen l_Pen = new Pen(l_S.LineStyle.Color, Math.Max(l_S.LineStyle.Thickness, 1)))
                {
                    List<PointF> l_Pts = new List<PointF>();
                    foreach (DataRow ldr in Rows())
                    {
                        if (!ldr.Table.Columns.Contains(l_S.X.DataField ?? "") || !ldr.Table.Columns.Contains(l_S.Y.DataField ?? "")
                            || ldr[l_S.X.DataField] == DBNull.Value || ldr[l_S.Y.DataField] == DBNull.Value)
                            continue;
                        l_Pts.Add(new PointF(Scale(lx, Convert.ToDouble(ldr[l_S.X.DataField]), l_Plot.Left, l_Plot.Right),
                                             Scale(ly, Convert.ToDouble(ldr[l_S.Y.DataField]), l_Plot.Bottom, l_Plot.Top)));
                    }
                    g.SetClip(l_Plot);
                    if (l_Pts.Count > 1)
                        g.DrawLines(l_Pen, l_Pts.ToArray());
                    g.ResetClip();
                    if (Legend.Visible)
                    {
                        // Legend.Compass is not read. The legend is always laid out under the
                        // plot, two entries to a row, whereas the real control places it on the
                        // side that Compass names.
                        int li_X = 10 + (i % 2) * (Width / 2), li_Y = Height - li_LegendH + (i / 2) * 18;
                        g.DrawLine(l_Pen, li_X, li_Y + 7, li_X + 24, li_Y + 7);
                        g.DrawString(l_S.Label, Font, Brushes.Black, li_X + 28, li_Y);
                    }
                }
            }
        }

        private IEnumerable<DataRow> Rows()
        {
            if (mo_DataSource is DataView)
                foreach (DataRowView ldrv in (DataView)mo_DataSource)
                    yield return ldrv.Row;
            else if (mo_DataSource is DataTable)
                foreach (DataRow ldr in ((DataTable)mo_DataSource).Rows)
                    yield return ldr;
        }

        private static float Scale(Axis p_Axis, double pd_Val, int pi_From, int pi_To)
        {
            // An axis whose Max is not above Min puts every point on its start edge here and gets
            // no ticks; the real C1Chart scales such an axis from the data.
            if (p_Axis.Max <= p_Axis.Min)
                return pi_From;
            return (float)(pi_From + (pd_Val - p_Axis.Min) / (p_Axis.Max - p_Axis.Min) * (pi_To - pi_From));
        }

        private void DrawTicks(Graphics g, Axis p_Axis, Rectangle p_Plot, bool pb_X)
        {
            if (p_Axis.UnitMajor <= 0 || p_Axis.Max <= p_Axis.Min)
                return;
            for (double ld_V = p_Axis.Min; ld_V <= p_Axis.Max + 1e-9; ld_V += p_Axis.UnitMajor)
            {
                string ls_Txt = ld_V.ToString("0.##", CultureInfo.InvariantCulture);
                SizeF l_Size = g.MeasureString(ls_Txt, Font);
                if (pb_X)
                {
                    float lf_X = Scale(p_Axis, ld_V, p_Plot.Left, p_Plot.Right);
                    g.DrawLine(Pens.LightGray, lf_X, p_Plot.Top, lf_X, p_Plot.Bottom);
                    g.DrawString(ls_Txt, Font, Brushes.Black, lf_X - l_Size.Width / 2, p_Plot.Bottom + 2);
                }
                else
                {
                    float lf_Y = Scale(p_Axis, ld_V, p_Plot.Bottom, p_Plot.Top);
                    g.DrawLine(Pens.LightGray, p_Plot.Left, lf_Y, p_Plot.Right, lf_Y);
                    g.DrawString(ls_Txt, Font, Brushes.Black, p_Plot.Left - l_Size.Width - 2, lf_Y - l_Size.Height / 2);
                }
            }
        }
        #endregion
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
        public Color Color { get; set; } = Color.Black;
        public int Thickness { get; set; } = 1;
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
        public string Text { get; set; } = "";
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
