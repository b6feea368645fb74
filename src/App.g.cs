// What the XAML markup compiler generates from App.xaml.
using System;
using System.Windows;

namespace StackedBarsTheme
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/StackedBarsTheme;component/App.xaml", UriKind.Relative));
        }
    }
}
