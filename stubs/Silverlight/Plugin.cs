// Silverlight 的替身(stand-in):插件启动程序的那部分。以标准输入的命令代替鼠标和键盘,不做渲染
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace System.Windows
{
    public static class Plugin
    {
        // 引发 Startup,显示根元素,再逐行执行命令;输入结束时引发 Exit
        public static void Run(Application app)
        {
            if (!Guard(app, app.OnStartup)) return;
            Show((FrameworkElement)app.RootVisual, 0);
            for (string line; (line = Console.ReadLine()) != null;)
            {
                if (!Guard(app, () => Execute((FrameworkElement)app.RootVisual, line))) return;
            }
            app.OnExit();
        }

        // 逃出的异常交给 Application.UnhandledException;没有处理就像插件一样停止程序
        private static bool Guard(Application app, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex);
                app.OnUnhandledException(e);
                if (!e.Handled) Console.Error.WriteLine(ex);
                return e.Handled;
            }
        }

        // show | type NAME TEXT | click NAME | click X Y
        private static void Execute(FrameworkElement root, string line)
        {
            string[] words = line.Split(' ', 3);
            if (words[0] == "show") Show(root, 0);
            else if (words[0] == "type" && words.Length > 1 && root.FindName(words[1]) is TextBox box)
            {
                if (!box.IsReadOnly) box.Text = words.Length > 2 ? words[2] : "";
            }
            else if (words[0] == "click" && words.Length == 3 && double.TryParse(words[1], out double x) && double.TryParse(words[2], out double y)) Press(root, new Point(x, y));
            else if (words[0] == "click" && words.Length == 2 && root.FindName(words[1]) is Button button)
            {
                if (button.IsEnabled) button.OnClick();
            }
            else Console.WriteLine("unknown command or element: " + line);
        }

        // 鼠标左键按下:最里层、最上层的含此点的元素得到事件,再冒泡到每个祖先
        private static void Press(FrameworkElement root, Point point)
        {
            FrameworkElement source = HitTest(root, point);
            var e = new MouseButtonEventArgs(source, point);
            for (FrameworkElement element = source; element != null; element = element.Parent) element.OnMouseLeftButtonDown(e);
        }

        // 只有设定了宽高的元素有边界
        private static FrameworkElement HitTest(FrameworkElement element, Point point)
        {
            foreach (FrameworkElement kid in element.Kids.Reverse())
            {
                FrameworkElement hit = HitTest(kid, point);
                if (hit != null) return hit;
            }
            // Any element with a set size counts as hit here, whatever its Visibility,
            // IsHitTestVisible or Background; Silverlight skips collapsed elements, elements with
            // IsHitTestVisible false and panels with a null Background.
            Point p = element.RootPosition();
            return p.X <= point.X && point.X <= p.X + element.Width && p.Y <= point.Y && point.Y <= p.Y + element.Height ? element : null;
        }

        // 每个元素一行,按深度缩进:类型、x:Name、在根上的位置、设定的大小、文字或内容、颜色
        private static void Show(FrameworkElement element, int depth)
        {
            Point p = element.RootPosition();
            string line = new string(' ', depth * 2) + element.GetType().Name + (element.Name == null ? "" : " " + element.Name) + $" @{p.X},{p.Y}";
            foreach (string name in new[] { "Width", "Height", "Text", "Content", "Background", "Fill", "Foreground" })
            {
                object value = element.GetType().GetProperty(name)?.GetValue(element);
                if (value == null || value is UIElement || value is double d && double.IsNaN(d)) continue;
                line += $" {name}=" + (value is string ? "\"" + value + "\"" : value);
            }
            Console.WriteLine(line);
            foreach (FrameworkElement kid in element.Kids) Show(kid, depth + 1);
        }
    }
}
