// Stand-in for the Silverlight plug-in runtime, the members that the app calls; the page is
// drawn as text, and the browser's Eval only writes the script to standard error.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public void Run()
        {
            Queue<Action> work = Deployment.Current.Dispatcher.Work;
            Guard(delegate { Startup?.Invoke(this, new StartupEventArgs()); });
            while (work.Count > 0)
            {
                Guard(work.Dequeue());
            }
            Console.WriteLine(RootVisual.GetType().Name);
            RootVisual.Draw();
            Exit?.Invoke(this, EventArgs.Empty);
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            foreach (XElement element in XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])).Elements())
            {
                Add(component, element, component as FrameworkElement);
            }
        }

        private static void Add(object parent, XElement element, FrameworkElement scope)
        {
            if (element.Name.LocalName.Contains('.'))
            {
                return;
            }
            string ns = element.Name.NamespaceName;
            string[] clr = (ns.StartsWith("clr-namespace:") ? ns.Substring(14) : "System.Windows.Controls;assembly=Silverlight").Split(";assembly=");
            UIElement child = (UIElement)Activator.CreateInstance(Assembly.Load(clr[1]).GetType(clr[0] + "." + element.Name.LocalName, true));
            // Attributes other than x:Name are ignored, and property elements are skipped above,
            // so values set in markup never reach the objects, unlike Silverlight, which applies
            // them.
            XAttribute name = element.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
            if (name != null)
            {
                scope.Names[name.Value] = child;
            }
            if (parent is Panel panel)
            {
                panel.Children.Add(child);
            }
            else if (parent is UserControl control)
            {
                control.Content = child;
            }
            foreach (XElement inner in element.Elements())
            {
                Add(child, inner, scope);
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal Queue<Action> Work = new Queue<Action>();

        /// <summary>
        /// Queues the action for Application.Run to call after Startup and returns nothing;
        /// Silverlight's BeginInvoke returns a DispatcherOperation and runs the action later on the
        /// UI thread.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            Work.Enqueue(action);
        }
    }

    public class UIElement
    {
        public virtual void Draw()
        {
        }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> Names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }

        public override void Draw()
        {
            Content?.Draw();
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public override void Draw()
        {
            foreach (UIElement child in Children)
            {
                child.Draw();
            }
        }
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Returns null whatever the script would give, while the browser's Eval runs the script
        /// and returns its result.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
