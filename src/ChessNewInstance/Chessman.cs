/*
 * A single piece that keeps its starting cell, current cell, colour, name and selection flag. It
 * draws itself as a filled circle with its name on a small Canvas. Its click handler toggles its
 * own selection, passes the selection to another piece of the same colour, or asks Chess.Action to
 * capture it for a selected piece of the other colour. GoToDead removes both the visual and the
 * list entry. DrawIn must run before any move or capture, since those touch the Canvas it creates.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Shapes;

namespace ChessNewInstance
{
    /// <summary>
    /// 一个象棋棋子
    /// </summary>
    public class Chessman
    {
        // 所有的一起的显示到这里
        private Panel container;

        // 拥有这个棋子的棋局
        /// <summary>
        /// 拥有这个棋子的棋局
        /// </summary>
        public Chess Parent { get; set; }

        // 是否是在上面的一方
        private bool isUp;
        // 是否是在上面的一方
        /// <summary>
        /// 是否是在上面的一方
        /// </summary>
        public bool IsUp { get { return this.isUp; } set { this.isUp = value; } }

        // 构造了一个象棋棋子
        /// <summary>
        /// 构造了一个象棋棋子
        /// </summary>
        /// <param name="x">在哪边,就是x轴</param>
        /// <param name="y">行,就是y轴</param>
        /// <param name="radius">半径</param>
        /// <param name="color">颜色</param>
        /// <param name="name">名字</param>
        /// <param name="parent">拥有这个棋子的棋局</param>
        public Chessman(double x, double y, double radius, Color color, string name, Chess parent)
        {
            // Pieces created in rows 0 to 4 belong to the top side. ChessRule uses this for
            // soldier direction, palace rows and the river.
            this.IsUp = y < 5;
            this.Parent = parent;
            // 复制参数至属性
            this.InitPoint = new Point(x, y);
            // InitPoint stays fixed as the anchor of the drawn Canvas, while MovePoint tracks the
            // current cell used by all rules and lookups.
            this.MovePoint = this.InitPoint;
            this.Radius = radius;
            this.Color = color;
            this.Name = name;
        }

        // 棋子名称
        private string name;
        // 棋子名称
        /// <summary>
        /// 棋子名称
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        // 棋子颜色
        private Color color;
        // 棋子颜色
        /// <summary>
        /// 棋子颜色
        /// </summary>
        public Color Color { get { return this.color; } set { this.color = value; } }

        // 棋子半径
        private double radius;
        // 棋子半径
        /// <summary>
        /// 棋子半径
        /// </summary>
        public double Radius { get { return this.radius; } set { this.radius = value; } }

        // 棋子的横纵坐标 code
        private Point initPoint;
        /// <summary>
        /// 棋子的横纵坐标 code
        /// </summary>
        public Point InitPoint { get { return this.initPoint; } set { this.initPoint = value; } }

        // 当前移动到的点 code
        private Point movePoint;
        /// <summary>
        /// 当前移动到的点 code
        /// </summary>
        public Point MovePoint { get { return this.movePoint; } set { this.movePoint = value; } }

        // 是否被选中,准备移动
        private bool readyMove;
        // 是否被选中,准备移动
        /// <summary>
        /// 是否被选中,准备移动
        /// </summary>
        public bool ReadyMove { get { return this.readyMove; } set { this.readyMove = value; } }

        // 把棋子画到指定控件中
        /// <summary>
        /// 把棋子画到指定控件中
        /// </summary>
        /// <param name="control">指定控件</param>
        public void DrawIn(Panel control)
        {
            // 记录容器
            container = control;
            // 画出来
            Draw();
        }

        /// <summary>
        /// Set only by Draw, so it is null until DrawIn runs. ChessAction clears its Background and
        /// animates it.
        /// </summary>
        public Canvas chessman;
        // 画出来 象棋棋子是一个圆圈,中间有文字
        private void Draw()
        {
            // 创建画刷
            SolidColorBrush s,f;
            s = new SolidColorBrush(this.Color);
            f = new SolidColorBrush(Colors.White);
            // 创建圆圈
            Ellipse chessman_yuan = new Ellipse()
            {
                Width = this.Radius * 2,
                Height = this.Radius * 2,
                Stroke = s,
                Fill = s,
                Opacity = 15,
            };
            // 创建文字
            TextBlock chessman_word = new TextBlock()
            {
                TextAlignment = TextAlignment.Left,
                Foreground = f,
                Text = this.Name,
                FontFamily = new FontFamily("宋体"),
                FontSize = Radius,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(this.Radius / 2 - 2, this.Radius / 2 - 2, 0, 0)
            };
            // 创建容器,好把两者放在一起做整体
            chessman = new Canvas()
            {
                Width = chessman_yuan.Width,
                Height = chessman_yuan.Height
            };
            // 加入事件
            chessman.MouseLeftButtonDown += chessman_MouseLeftButtonDown;
            // 移动至指定区域
            Point point = Parent.SwitchPixelArray(this.InitPoint);
            // The Canvas is as wide as the circle, so shifting its corner back by the radius
            // centres it on the intersection. For example, cell (0, 0) at pixel (50, 50) with
            // radius 15 gives a margin of (35, 35). Later moves animate Canvas.Left/Top and leave
            // this Margin unchanged.
            chessman.Margin = new Thickness(point.X - this.Radius, point.Y - this.Radius, 0, 0);
            // 加入至容器中
            chessman.Children.Add(chessman_yuan);
            chessman.Children.Add(chessman_word);
            // 加入至整个画板中
            container.Children.Add(chessman);
        }

        /// <summary>
        /// 棋子的选中与 吃掉对方棋子动作
        /// </summary>
        void chessman_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 本枚检查是否是取消选中了,是的话就取消背景
            if (ReadyMove)
            {
                // 准备动作变为false,后续就会不再响应
                this.ReadyMove = false;
                // Clicking the selected piece again only deselects it.
                this.chessman.Background = null;
            }
            else
            {
                // 获取是否已经选中了其他的棋子
                if (Parent.ReadyMoveChessman == null)
                {
                    // 准备动作变为true
                    this.ReadyMove = true;
                    // The blue background marks the selection; MoveTo clears it after a legal
                    // move.
                    this.chessman.Background = new SolidColorBrush(Colors.Blue);
                }
                else
                {
                    // 先检查是否是自已的
                    if (Parent.ReadyMoveChessman.Color == this.Color)
                    {
                        // 先把原来选中的棋子取消选中
                        Parent.ReadyMoveChessman.chessman.Background = null;
                        // A click on a piece of the same colour switches the selection, clearing
                        // the old flag first so at most one piece stays selected. A piece of the
                        // other colour goes to EatChessman instead, which captures it only if
                        // ChessRule allows the move onto its cell.
                        Parent.ReadyMoveChessman.ReadyMove = false;
                        // 再把当前选中的棋子设为选中
                        this.ReadyMove = true;
                        this.chessman.Background = new SolidColorBrush(Colors.Blue);
                    }
                    else
                    {
                        // 调用规则吃棋子
                        Parent.Action.EatChessman(Parent.ReadyMoveChessman, this);
                    }
                }
            }
        }
        /// <summary>
        /// 把自己从父控制器移除,就是削你
        /// </summary>
        public void GoToDead()
        {
            // Removing the piece from both the panel and the list means FindChessman, OutCount and
            // ReadyMoveChessman no longer see it.
            container.Children.Remove(this.chessman);
            // 从Parent里删除自己
            Parent.ChessmanList.Remove(this);
        }
    }
}
