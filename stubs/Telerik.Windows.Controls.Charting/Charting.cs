// Stand-in for the chart control library, the members that the app calls: RadChart reads its
// items through the series mappings and piles stacked bars; it draws them as text, one line a bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public List<SeriesMapping> SeriesMappings { get; } = new List<SeriesMapping>();

        public IEnumerable ItemsSource { get; set; }

        public override void Draw()
        {
            // Each bar's line, and the ends of its positive and negative piles.
            Dictionary<string, string> lines = new Dictionary<string, string>();
            Dictionary<string, double> ends = new Dictionary<string, double>();
            // Items are read only when Draw runs, and a null ItemsSource throws here, whereas the
            // library's chart simply shows no data.
            foreach (object item in ItemsSource)
            {
                foreach (SeriesMapping mapping in SeriesMappings)
                {
                    Dictionary<DataPointMember, object> point = new Dictionary<DataPointMember, object>();
                    foreach (ItemMapping itemMapping in mapping.ItemMappings)
                    {
                        point[itemMapping.DataPointMember] = item.GetType().GetProperty(itemMapping.FieldName).GetValue(item);
                    }
                    string bar = point[DataPointMember.XCategory] + " " + mapping.SeriesDefinition.StackGroupName;
                    double value = Convert.ToDouble(point[DataPointMember.YValue]);
                    string end = bar + (value < 0);
                    double from = ends.GetValueOrDefault(end);
                    ends[end] = from + value;
                    lines[bar] = lines.GetValueOrDefault(bar, bar + ":") + " " + Math.Min(from, ends[end]) + ".." + Math.Max(from, ends[end]);
                }
            }
            foreach (string line in lines.Values)
            {
                Console.WriteLine(line);
            }
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public enum DataPointMember
    {
        XCategory,
        YValue
    }

    public class ItemMapping
    {
        public ItemMapping(string fieldName, DataPointMember dataPointMember)
        {
            FieldName = fieldName;
            DataPointMember = dataPointMember;
        }

        public string FieldName { get; set; }

        public DataPointMember DataPointMember { get; set; }
    }

    public class StackedBarSeriesDefinition
    {
        public StackedBarSeriesDefinition(string stackGroupName)
        {
            StackGroupName = stackGroupName;
        }

        public string StackGroupName { get; set; }
    }

    public class SeriesMapping
    {
        public StackedBarSeriesDefinition SeriesDefinition { get; set; }

        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();
    }
}
