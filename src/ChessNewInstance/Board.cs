/*
 * Draws an empty Chinese chess board of 9 columns by 10 rows into a WPF panel as Line shapes.
 * DrawIn sizes the panel from gap and the margins, stores the panel, and then calls Draw. Draw
 * lays out the grid, the river gap, the palace diagonals and the point marks through DrawLine.
 * DrawLine works in board cells, but switches to pixel offsets once the start coordinates sum past
 * 19. That switch is how the mark helpers reuse it after scaling their inputs by gap.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;


namespace ChessNewInstance
{
    /// <summary>
    /// gap is the cell size in pixels, and marginLeft/marginTop are the offset of cell (0, 0).
    /// Chess.SwitchPixelArray and FixPoint read these public fields, so changing them also moves
    /// pieces and click targets.
    /// </summary>
    public class Board
    {
        //棋盘的边距
        /// <summary>
        /// 棋盘左边距
        /// </summary>
        public int marginLeft = 50;
        /// <summary>
        /// 棋盘上边距
        /// </summary>
        public int marginTop = 50;
        // 内容是由控件组成的
        private Panel container;

        // 格子粗细
        /// <summary>
        /// 格子粗细
        /// </summary>
        public int gap = 50;
        // 短格粗细的
        private int minGap = 5;

        // 棋盘宽
        private double width;
        // 棋盘宽
        /// <summary>
        /// 棋盘宽
        /// </summary>
        public double Width { get { return this.width; } set { this.width = value; } }

        // 棋盘高
        private double height;
        // 棋盘高
        /// <summary>
        /// 棋盘高
        /// </summary>
        public double Height { get { return this.height; } set { this.height = value; } }

        // 将棋盘显示出来
        /// <summary>
        /// 将棋盘显示出来
        /// </summary>
        /// <param name="control">棋盘容器</param>
        public void DrawIn(Panel control)
        {
            // 计算宽高
            Width = gap * 9 + marginLeft;
            // With the defaults, Width is 50*9+50 = 500 and Height is 50*10+50 = 550. The last
            // grid lines fall at x = 450 and y = 500, so the right and bottom edges keep the same
            // 50 pixels as the margins.
            Height = gap * 10 + marginTop;
            container = control;
            // 设定容器宽高
            container.Width = Width;
            container.Height = Height;
            // 绘制
            Draw();
        }

        /// <summary>
        /// 开始绘制棋盘部分
        /// </summary>
        private void Draw()
        {
            // 画横线
            for (int i = 0; i < 10; i++)
            {
                DrawLine(0, i, 8, i);
            }
            // 上半边的竖线
            for (int x = 1; x < 8; x++)
            {
                // Inner columns stop at row 4 and restart at row 5, which leaves the river open;
                // only the two outer columns cross it.
                DrawLine(x, 0, x, 4);
            }

            // 下半边的竖线
            for (int x = 1; x < 8; x++)
            {
                DrawLine(x, 5, x, 9);
            }

            // 画竖线
            DrawLine(0, 0, 0, 9);
            DrawLine(8, 0, 8, 9);

            // 画顶部的x
            DrawLine(3, 0, 5, 2);
            DrawLine(3, 2, 5, 0);

            // 画下方的x
            DrawLine(3, 7, 5, 9);
            DrawLine(3, 9, 5, 7);

            // 画带十字形的
            DrawLine4(1, 2);
            DrawLine4(1, 7);
            DrawLine4(7, 2);
            DrawLine4(7, 7);

            // These are the soldier points in columns 2, 4 and 6 on rows 3 and 6. The edge columns
            // on those rows get one-sided marks below, since the other side would fall off the
            // grid.
            DrawLine4(2, 3);
            DrawLine4(4, 3);
            DrawLine4(6, 3);
            DrawLine4(2, 6);
            DrawLine4(4, 6);
            DrawLine4(6, 6);

            // 由于最左边和最右边是画不了4个的所以分出来画
            DrawLineLeft2(8, 3);
            DrawLineLeft2(8, 6);
            DrawLineRight2(0, 3);
            DrawLineRight2(0, 6);
        }
        /// <summary>
        /// 画一条线,并不是真是坐标为画,是以格为单位为准
        /// </summary>
        /// <param name="x1">起点x坐标</param>
        /// <param name="y1">起点y坐标</param>
        /// <param name="x2">终点x坐标</param>
        /// <param name="y2">终点y坐标</param>
        private void DrawLine(double x1, double y1, double x2, double y2)
        {
            // 采用完全值的方法转换x轴,y轴
            // xy之和大于19时视为像素坐标,gap为1,否则按格计算
            double dgap = (x1 + y1) > 19 ? 1 : gap;
            // 定义一条线
            Line line = new Line()
            {
                X1 = x1 * dgap + marginLeft,
                Y1 = y1 * dgap + marginTop,
                X2 = x2 * dgap + marginLeft,
                Y2 = y2 * dgap + marginTop,
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 1
            };
            // 把线加到视图中
            container.Children.Add(line);
        }
        // 真正的用来画 +带左右两边的斜线部分
        private void DrawLine4(double x, double y)
        {
            // A full mark is both one-sided marks drawn at the same point.
            DrawLineLeft2(x, y);
            DrawLineRight2(x, y);
        }
        // 画右标斜线方法
        /// <summary>
        /// 画右标斜线方法
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        private void DrawLineRight2(double x, double y)
        {
            // Scaling by gap turns a cell into a pixel offset from the margins. For DrawLine4(1,
            // 2) this gives x = 50 and y = 100, so the first stub runs from (55, 90) to (55, 95).
            // The sum 145 is over 19, so DrawLine adds only the margins.
            x *= gap; y *= gap;
            //由 -- 变为  \
            //左上
            DrawLine(x + minGap, y - minGap * 2, x + minGap, y - minGap);
            //右下
            DrawLine(x + minGap, y + minGap * 2, x + minGap, y + minGap);

            //左上
            DrawLine(x + minGap, y - minGap, x + minGap * 2, y - minGap);
            //右下
            DrawLine(x + minGap, y + minGap, x + minGap * 2, y + minGap);
        }
        // 同理也无需再多说啦...就是方向上不同而已啦..
        /// <summary>
        /// 画左标斜线方法
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        private void DrawLineLeft2(double x, double y)
        {
            // This mirrors DrawLineRight2: the two L-shaped stubs have their corners at (x - 5, y
            // - 5) and (x - 5, y + 5), left of the intersection.
            x *= gap; y *= gap;
            #region 由 -- 变为  /
            //右上
            DrawLine(x - minGap, y - minGap * 2, x - minGap, y - minGap);
            //左下
            DrawLine(x - minGap, y + minGap * 2, x - minGap, y + minGap);
            #endregion
            //左上
            DrawLine(x - minGap * 2, y - minGap, x - minGap, y - minGap);
            //左下
            DrawLine(x - minGap * 2, y + minGap, x - minGap, y + minGap);
        }
    }
}
