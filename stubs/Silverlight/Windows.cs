// Silverlight 的替身(stand-in):System.Windows 及其 Threading、Input、Browser 命名空间中本项目用到的部分,不做渲染
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyObject
    {
        // 附加属性的值,如 "(Canvas.Left)"
        internal readonly Dictionary<string, double> AttachedValues = new Dictionary<string, double>();
    }

    public class UIElement : DependencyObject
    {
        public event Input.MouseButtonEventHandler MouseLeftButtonDown;
        public double Opacity { get; set; } = 1;
        internal virtual IEnumerable<UIElement> Kids => [];
        internal void OnMouseLeftButtonDown(Input.MouseButtonEventArgs e) => MouseLeftButtonDown?.Invoke(this, e);
    }

    public class FrameworkElement : UIElement
    {
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public Thickness Margin { get; set; }
        public string Name { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public FrameworkElement Parent { get; internal set; }

        public object FindName(string name) =>
            Name == name ? this : Kids.Cast<FrameworkElement>().Select(k => k.FindName(name)).FirstOrDefault(found => found != null);

        // 在根上的位置:Margin 加 Canvas.Left/Top,逐层累加
        internal Point RootPosition()
        {
            Point origin = Parent == null ? new Point() : Parent.RootPosition();
            return new Point(origin.X + Margin.Left + AttachedValues.GetValueOrDefault("(Canvas.Left)"),
                             origin.Y + Margin.Top + AttachedValues.GetValueOrDefault("(Canvas.Top)"));
        }
    }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) => Xaml.Load(component, resourceLocator);
        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex) { ExceptionObject = ex; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public record struct Point(double X, double Y);
    public record struct Thickness(double Left, double Top, double Right, double Bottom);
    public record struct Duration(TimeSpan TimeSpan);
    public record struct FontWeight(int Weight);
    public static class FontWeights { public static FontWeight Bold => new FontWeight(700); }
    public enum TextAlignment { Left }
    public enum HorizontalAlignment { Left }
    public enum VerticalAlignment { Top }

    public class PropertyPath
    {
        public PropertyPath(string path) { Path = path; }
        public string Path { get; }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Silverlight shows a modal dialog that blocks until it is closed; this stub only prints
        /// the text to standard output and returns at once.
        /// </summary>
        public static void Show(string messageBoxText) => Console.WriteLine(messageBoxText);
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// The action runs at once on the calling thread, before BeginInvoke returns, whereas
        /// Silverlight queues it to run later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action a) => a();
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
        private readonly Point point;
        internal MouseButtonEventArgs(FrameworkElement source, Point point) { OriginalSource = source; this.point = point; }

        // null 时为根上的坐标
        public Point GetPosition(UIElement relativeTo)
        {
            Point origin = relativeTo == null ? new Point() : ((FrameworkElement)relativeTo).RootPosition();
            return new Point(point.X - origin.X, point.Y - origin.Y);
        }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlDocument Document { get; } = new HtmlDocument();
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlDocument
    {
        // 浏览器的 Cookie 存在工作目录的这个文件里,下次启动仍可读到
        private const string CookieFile = "cookies.txt";

        public string Cookies
        {
            get { return File.Exists(CookieFile) ? File.ReadAllText(CookieFile) : ""; }
            // Assigning replaces the whole file with the given string, whereas the browser takes
            // the assigned string as one cookie to add or update and keeps the other cookies.
            set { File.WriteAllText(CookieFile, value); }
        }
    }

    public class HtmlWindow
    {
        // 如同浏览器的错误控制台,把脚本写到标准错误
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            // Silverlight runs the script in the page and returns its result; here nothing runs
            // and the result is always null.
            return null;
        }
    }
}
