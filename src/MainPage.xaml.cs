/*
 * Builds a stacked bar chart from ten rows of random data. ConfigureChart runs after
 * InitializeComponent and gives the RadChart1 control three series mappings. All three share the
 * XValue category, and each reads a different Y property of DataObject. Only after the mappings
 * are added is the chart given its rows from DataObject.GetData.
 */
using System;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using System.Windows.Controls;

namespace StackedBarsTheme
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            ConfigureChart();
        }

        /// <summary>
        /// ItemMapping names the DataObject property by string, so renaming a property also
        /// requires changing the matching string here.
        /// </summary>
        private void ConfigureChart()
        {
            SeriesMapping mapping1 = new SeriesMapping();
            // All three definitions use the same stack name, "stack 1", so the three series stack
            // onto one bar per category.
            mapping1.SeriesDefinition = new Telerik.Windows.Controls.Charting.StackedBarSeriesDefinition("stack 1");
            mapping1.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("XValue", Telerik.Windows.Controls.Charting.DataPointMember.XCategory));
            mapping1.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("YValue", Telerik.Windows.Controls.Charting.DataPointMember.YValue));

            RadChart1.SeriesMappings.Add(mapping1);

            SeriesMapping mapping2 = new SeriesMapping();
            mapping2.SeriesDefinition = new Telerik.Windows.Controls.Charting.StackedBarSeriesDefinition("stack 1");
            mapping2.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("XValue", Telerik.Windows.Controls.Charting.DataPointMember.XCategory));
            mapping2.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("YValue2", Telerik.Windows.Controls.Charting.DataPointMember.YValue));

            RadChart1.SeriesMappings.Add(mapping2);

            SeriesMapping mapping3 = new SeriesMapping();
            mapping3.SeriesDefinition = new Telerik.Windows.Controls.Charting.StackedBarSeriesDefinition("stack 1");
            mapping3.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("XValue", Telerik.Windows.Controls.Charting.DataPointMember.XCategory));
            mapping3.ItemMappings.Add(new Telerik.Windows.Controls.Charting.ItemMapping("YValue3", Telerik.Windows.Controls.Charting.DataPointMember.YValue));

            RadChart1.SeriesMappings.Add(mapping3);

            // The mappings are already registered when the rows are assigned, so every row is read
            // through all three series.
            RadChart1.ItemsSource = DataObject.GetData();
        }

        public class DataObject
        {
            /// <summary>
            /// The generator is static and seeded once from the tick count, so every GetData call
            /// continues the same random sequence.
            /// </summary>
            private static Random rand = new Random(Environment.TickCount);

            private int _xValue;
            public int XValue
            {
                get { return _xValue; }
                set { _xValue = value; }
            }

            private double _yValue;
            public double YValue
            {
                get { return _yValue; }
                set { _yValue = value; }
            }

            private double _yValue2;
            public double YValue2
            {
                get { return _yValue2; }
                set { _yValue2 = value; }
            }

            private double _yValue3;
            public double YValue3
            {
                get { return _yValue3; }
                set { _yValue3 = value; }
            }

            public DataObject(int xValue, double yValue, double yValue2, double yValue3)
            {
                XValue = xValue;
                YValue = yValue;
                YValue2 = yValue2;
                YValue3 = yValue3;
            }

            /// <summary>
            /// Returns ten new rows with categories 0 through 9, each carrying three random values.
            /// </summary>
            public static List<DataObject> GetData()
            {
                List<DataObject> items = new List<DataObject>();

                for (int i = 0; i < 10; i++)
                {
                    // Random.Next excludes its upper bound, so y1 falls in -1000 to 2999, y2 in
                    // 2000 to 4999 and y3 in 4000 to 9999. The results are whole numbers stored as
                    // doubles.
                    double y1Value = rand.Next(-1000, 3000);
                    double y2Value = rand.Next(2000, 5000);
                    double y3Value = rand.Next(4000, 10000);
                    items.Add(new DataObject(i, y1Value, y2Value, y3Value));
                }

                return items;
            }
        }
    }
}
