// Silverlight 的替身(stand-in):System.Windows.Media 与 System.Windows.Media.Animation 中本项目用到的部分,不做渲染
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B)
    {
        // 有名字的颜色显示其名字,否则显示 #AARRGGBB
        public override string ToString()
        {
            Color color = this;
            // Silverlight always gives the #AARRGGBB form; here a value equal to one of the Colors
            // properties shows that property's name instead.
            return typeof(Colors).GetProperties().FirstOrDefault(p => (Color)p.GetValue(null) == color)?.Name ?? $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }
    }

    public static class Colors
    {
        public static Color Black => new Color(255, 0, 0, 0);
        public static Color White => new Color(255, 255, 255, 255);
        public static Color Red => new Color(255, 255, 0, 0);
        public static Color Blue => new Color(255, 0, 0, 255);
        public static Color Brown => new Color(255, 165, 42, 42);
        public static Color LightGray => new Color(255, 211, 211, 211);
        public static Color Transparent => new Color(0, 255, 255, 255);
    }

    public class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() => Color.ToString();
    }

    public class GradientBrush : Brush
    {
        public GradientStopCollection GradientStops { get; set; }
        public override string ToString() => GetType().Name + "(" + string.Join(",", GradientStops.Select(s => s.Color)) + ")";
    }

    public class RadialGradientBrush : GradientBrush
    {
        public RadialGradientBrush(Color startColor, Color endColor)
        {
            GradientStops = new GradientStopCollection { new GradientStop { Color = startColor, Offset = 0 }, new GradientStop { Color = endColor, Offset = 1 } };
        }
    }

    public class LinearGradientBrush : GradientBrush
    {
        /// <summary>
        /// The angle is ignored in this stub; Silverlight uses it to set the brush's start and end
        /// points.
        /// </summary>
        public LinearGradientBrush(GradientStopCollection gradientStopCollection, double angle) { GradientStops = gradientStopCollection; }
    }

    public class GradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public class GradientStopCollection : List<GradientStop> { }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Timeline
    {
        internal DependencyObject Target;
        internal PropertyPath TargetProperty;
    }

    public class DoubleAnimation : Timeline
    {
        public Duration Duration { get; set; }
        public double? From { get; set; }
        public double? To { get; set; }
    }

    public class Storyboard : Timeline
    {
        public List<Timeline> Children { get; } = new List<Timeline>();

        public static void SetTarget(Timeline element, DependencyObject value) => element.Target = value;
        public static void SetTargetProperty(Timeline element, PropertyPath path) => element.TargetProperty = path;

        // 没有渲染,不播放动画:直接把目标属性设为 To 的值
        public void Begin()
        {
            foreach (DoubleAnimation animation in Children.OfType<DoubleAnimation>())
            {
                // From and Duration are ignored, and only direct DoubleAnimation children are
                // applied, so a nested Storyboard changes nothing.
                if (animation.To.HasValue) animation.Target.AttachedValues[animation.TargetProperty.Path] = animation.To.Value;
            }
        }
    }
}
