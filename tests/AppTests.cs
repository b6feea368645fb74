/*
 * Runs the whole App on the stub runtime, catching standard output as the drawn page and standard
 * error as the scripts passed to Eval. The tests then check the built visual tree, the text of the
 * stacked bars, the data that feeds the chart and how an unhandled error is reported. Console and
 * the dispatcher queue are static, so a test that queues work must do so just before its own Run,
 * which drains the queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Xunit;

namespace StackedBarsTheme.Tests
{
    // One class, so that no two runs share the console or the dispatcher at once.
    public class AppTests
    {
        /// <summary>
        /// Index 0 collects the page text and index 1 the script text; the console writers are
        /// replaced and not put back afterwards.
        /// </summary>
        private static StringWriter[] Run(App app)
        {
            StringWriter[] output = new StringWriter[] { new StringWriter(), new StringWriter() };
            Console.SetOut(output[0]);
            Console.SetError(output[1]);
            app.Run();
            return output;
        }

        [Fact]
        public void StartShowsMainPageWithTheChartInLayoutRoot()
        {
            App app = new App();
            string page = Run(app)[0].ToString();
            MainPage main = Assert.IsType<MainPage>(app.RootVisual);
            Grid layoutRoot = Assert.IsType<Grid>(main.FindName("LayoutRoot"));
            // The chart is LayoutRoot's only child and the very instance FindName returns, which
            // shows that names registered while loading point into the tree that was built.
            Assert.Same(main.FindName("RadChart1"), Assert.IsType<RadChart>(Assert.Single(layoutRoot.Children)));
            Assert.StartsWith("MainPage" + Environment.NewLine, page);
        }

        [Fact]
        public void ChartPilesThreeSeriesIntoOneStackForEachOfTenCategories()
        {
            string[] lines = Run(new App())[0].ToString().Trim().Split(Environment.NewLine);
            // The first line is the root visual's type name, written by Run before drawing, so the
            // ten category bars follow from index 1.
            Assert.Equal(11, lines.Length);
            for (int category = 0; category < 10; category++)
            {
                string[] bar = lines[category + 1].Split(": ");
                Assert.Equal(category + " stack 1", bar[0]);
                string[] segments = bar[1].Split(' ');
                Assert.Equal(3, segments.Length);
                double top = 0;
                double bottom = 0;
                foreach (string segment in segments)
                {
                    string[] ends = segment.Split("..");
                    double from = double.Parse(ends[0]);
                    double to = double.Parse(ends[1]);
                    Assert.True(from <= to);
                    // Positive segments grow the top pile from its end, and any other segment must
                    // end at the current bottom and push it down; for example, 0..500, then
                    // -200..0, then 500..3500 gives top 3500 and bottom -200.
                    if (from == top)
                    {
                        top = to;
                    }
                    else
                    {
                        Assert.Equal(bottom, to);
                        bottom = from;
                    }
                }
            }
        }

        [Fact]
        public void GetDataGivesTenItemsInRangeAndNewValuesOnEachCall()
        {
            List<MainPage.DataObject> first = MainPage.DataObject.GetData();
            List<MainPage.DataObject> second = MainPage.DataObject.GetData();
            Assert.Equal(10, first.Count);
            bool changed = false;
            for (int i = 0; i < 10; i++)
            {
                Assert.Equal(i, first[i].XValue);
                // By these ranges only YValue can be negative, so only that series can put a
                // segment below zero.
                Assert.InRange(first[i].YValue, -1000, 2999);
                Assert.InRange(first[i].YValue2, 2000, 4999);
                Assert.InRange(first[i].YValue3, 4000, 9999);
                // This passes if any one of the ten items differs between the two calls; a few
                // equal pairs are allowed.
                changed |= first[i].YValue3 != second[i].YValue3;
            }
            Assert.True(changed);
        }

        [Fact]
        public void UnhandledErrorIsHandledAndReportedToThePage()
        {
            Exception thrown = new InvalidOperationException("no \"data\"");
            // The throwing action runs in Run after Startup; unless the app's handler marks it
            // handled, Run rethrows and the test fails.
            Deployment.Current.Dispatcher.BeginInvoke(delegate { throw thrown; });
            string script = Run(new App())[1].ToString();
            // The expected script has the message's double quotes turned into single quotes, with
            // the stack trace appended.
            Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application no 'data'" + thrown.StackTrace, script);
        }
    }
}
