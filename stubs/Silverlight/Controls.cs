// Silverlight 的替身(stand-in):System.Windows.Controls 与 System.Windows.Shapes 中本项目用到的部分,只保留元素树、值与事件
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Controls
{
    // 子元素集合,维护每个子元素的 Parent
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement owner;
        internal UIElementCollection(FrameworkElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            // Unlike Silverlight, which throws when the element already has a parent, this stub
            // adds it anyway and just overwrites Parent, so the same element can sit in two
            // collections.
            base.InsertItem(index, item);
            ((FrameworkElement)item).Parent = owner;
        }

        protected override void RemoveItem(int index)
        {
            ((FrameworkElement)this[index]).Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (FrameworkElement item in this) item.Parent = null;
            base.ClearItems();
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        public Brush Background { get; set; }
        internal override IEnumerable<UIElement> Kids => Children;
    }

    public class Canvas : Panel { }
    public class Grid : Panel { }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class UserControl : Control
    {
        private UIElement content;
        public UIElement Content
        {
            get { return content; }
            set
            {
                if (content != null) ((FrameworkElement)content).Parent = null;
                content = value;
                if (value != null) ((FrameworkElement)value).Parent = this;
            }
        }
        internal override IEnumerable<UIElement> Kids => content == null ? [] : [content];
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public bool IsReadOnly { get; set; }
    }

    public class Button : Control
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;
        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public Brush Foreground { get; set; }
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public FontWeight FontWeight { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }

    public class Ellipse : Shape { }
    public class Rectangle : Shape { }
}
