// What the XAML markup compiler generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace StackedBarsTheme
{
    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadChart RadChart1;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/StackedBarsTheme;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            RadChart1 = (RadChart)FindName("RadChart1");
        }
    }
}
