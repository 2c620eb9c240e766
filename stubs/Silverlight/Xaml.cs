// Silverlight 的替身(stand-in):Application.LoadComponent 读取嵌入程序集的 XAML,创建元素树并挂上事件
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // 资源地址形如 /程序集;component/Login.xaml
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Fill(component, XElement.Load(stream), component);
            }
        }

        // 设定元素的属性,把事件挂到 component 的同名方法上,再创建子元素
        private static void Fill(object element, XElement xml, object component)
        {
            foreach (XAttribute attribute in xml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                EventInfo e = element.GetType().GetEvent(name);
                if (attribute.Name.Namespace == X)
                {
                    if (name == "Name") ((FrameworkElement)element).Name = attribute.Value;
                }
                else if (e != null) e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, component, attribute.Value));
                else
                {
                    PropertyInfo property = element.GetType().GetProperty(name);
                    property.SetValue(element, Parse(property.PropertyType, attribute.Value));
                }
            }
            // 属性元素(如 Application.Resources)略过;UserControl 的子元素成为 Content,Panel 的加入 Children
            foreach (XElement child in xml.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                Type type = typeof(UIElement).Assembly.GetTypes().First(t => t.Name == child.Name.LocalName && typeof(UIElement).IsAssignableFrom(t));
                var kid = (UIElement)Activator.CreateInstance(type);
                Fill(kid, child, component);
                if (element is Panel panel) panel.Children.Add(kid);
                else ((UserControl)element).Content = kid;
            }
        }

        // 文字、数字、Thickness("40,36,0,0")、枚举值与颜色名的画刷
        private static object Parse(Type type, string text)
        {
            // Only the names of Colors properties work here; a #AARRGGBB value or any other name
            // finds no property and throws NullReferenceException, whereas Silverlight's XAML
            // parser accepts hex colors.
            if (type == typeof(Brush)) return new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null));
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Thickness))
            {
                double[] n = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new Thickness(n[0], n[1], n[2], n[3]);
            }
            return type == typeof(object) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
