/*
 * Top-level controller that owns the board, the list of pieces and the ChessAction that applies
 * moves. The constructor hooks left clicks on the panel and creates the list and the action.
 * InitBoard must run before InitChessman, because drawing a piece converts its cell to pixels
 * through Board's gap and margins. SwitchPixelArray converts between cells and pixels in both
 * directions, and FixPoint snaps a click to the nearest cell. Selection lives as a flag on each
 * piece, and ReadyMoveChessman finds it by scanning.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System;

namespace ChessNewInstance
{
    /// <summary>
    /// 象棋中棋局的顶层控制器
    /// </summary>
    public class Chess
    {
        // 棋局的容器
        private Panel container;

        // 准备要移动的棋子(以便下一次点击时处理棋子相关问题)
        /// <summary>
        /// 准备要移动的棋子(以便下一次点击时处理棋子相关问题)
        /// </summary>
        public Chessman ReadyMoveChessman
        {
            // Scans the whole list and returns the first flagged piece, or null when nothing is
            // selected. The piece click handler keeps at most one flag set.
            get
            {
                foreach (var c in ChessmanList)
                {
                    if (c.ReadyMove)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // 行为动作控制
        /// <summary>
        /// 行为动作控制
        /// </summary>
        public ChessAction Action { get; set; }

        // 象棋棋子的半径
        readonly int radius = 15;

        // 构造函数
        /// <summary>
        /// 构造象棋对象
        /// </summary>
        /// <param name="control"></param>
        public Chess(Panel control)
        {
            // 添加事件支持
            control.MouseLeftButtonDown += control_MouseLeftButtonDown;
            // 记录容器
            container = control;
            // 把棋子列表清1下,或者创建出来,因为这个属性是引用型不解释啦
            ChessmanList = new List<Chessman>(32);
            // 创建动作控制
            Action = new ChessAction(this);
        }
        /// <summary>
        /// 当没有点在棋子上的时
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">鼠标事件</param>
        void control_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 是否点在了棋孔上面
            if (e.OriginalSource is Canvas || e.OriginalSource is Line)
            {
                // 是否已经选了棋子
                Chessman c = ReadyMoveChessman;
                // Only a click on the canvas or a grid line counts as a move target here. Clicks
                // on a piece's ellipse or text have other source types and are left to Chessman's
                // handler.
                if (c != null)
                {
                    // 上一次棋子要移动至哪
                    Point point = FixPoint(e.GetPosition(null));
                    // 移动
                    Action.MoveTo(c, point);
                }
            }
        }
        // 所有棋子的集合
        private List<Chessman> chessmanList;
        // 所有棋子的集合
        /// <summary>
        /// 所有棋子的集合
        /// </summary>
        public List<Chessman> ChessmanList { get { return this.chessmanList; } set { this.chessmanList = value; } }

        // 棋盘实例
        private Board board;
        // 棋盘实例
        /// <summary>
        /// 棋盘实例
        /// </summary>
        public Board Board { get { return this.board; } set { this.board = value; } }

        /// <summary>
        /// 象棋的顶层控制器,用来初始化整个棋盘
        /// </summary>
        public void InitBoard()
        {
            // 初始化象棋棋盘
            this.Board = new Board();
            // 初始化棋盘在此
            this.Board.DrawIn(container);
        }
        /// <summary>
        /// 棋子
        /// </summary>
        public void InitChessman()
        {
            // 一方五兵,车,马,象,士,炮,对方同理
            int[] b = new int[3] { 0, 2, 3 }, // cn 第1个数为象棋行数,第2个为当前象棋的列表,第3个为与下1个同行的所有棋数累加值
                  r = new int[3] { 9, 7, 6 }; // en
            // 黑方的棋子xy坐标

            // 创建黑方棋子
            CreateBlackChessman(b);
            // 创建红方棋子
            CreateRedChessman(r);
            // 粉墨登场了..
            ShowChessman();
        }
        // 控制器显示棋子
        private void ShowChessman()
        {
            // Each piece builds its own visual, converting its cell to pixels through Board.
            foreach (var item in ChessmanList)
            {
                // 由子来显示自己
                item.DrawIn(container);
            }
        }
        // 创建黑方棋子
        private void CreateBlackChessman(int[] y)
        {
            // 边上的,2个车或马或象或....
            CreateChessman(2, 0, y[0], Colors.Black, "车");
            // Paired pieces mirror across the middle column at x and 8 - x. Chariots sit on
            // columns 0 and 8, horses on 1 and 7, elephants on 2 and 6 and advisors on 3 and 5,
            // all on row y[0].
            CreateChessman(2, 1, y[0], Colors.Black, "马");
            CreateChessman(2, 2, y[0], Colors.Black, "象");
            CreateChessman(2, 3, y[0], Colors.Black, "士");
            //炮
            CreateChessman(2, 1, y[1], Colors.Black, "炮");
            //兵
            CreateChessman(5, 0, y[2], Colors.Black, "卒");
            // 将
            CreateChessman(1, 4, y[0], Colors.Black, "将");
        }
        // 创建红方棋子
        private void CreateRedChessman(int[] y)
        {
            // 边上的,2个车或马或象或....
            CreateChessman(2, 0, y[0], Colors.Red, "车");
            // The layout matches the black side but uses rows 9, 7 and 6. Some names differ, and
            // GetChessTypeByName maps both name sets to the same types.
            CreateChessman(2, 1, y[0], Colors.Red, "马");
            CreateChessman(2, 2, y[0], Colors.Red, "相");
            CreateChessman(2, 3, y[0], Colors.Red, "仕");
            //炮
            CreateChessman(2, 1, y[1], Colors.Red, "炮");
            //兵
            CreateChessman(5, 0, y[2], Colors.Red, "兵");
            // 将
            CreateChessman(1, 4, y[0], Colors.Red, "帅");
        }
        /// <summary>
        /// 创建通用化棋子
        /// </summary>
        /// <param name="count">需要创建几个</param>
        /// <param name="x">第0个的x坐标</param>
        /// <param name="y">y坐标</param>
        /// <param name="color">颜色</param>
        /// <param name="name">名称</param>
        void CreateChessman(int count, double x, double y, Color color, string name)
        {
            // 判断需要创建几个,如果是1个就不要这个东东,0的话直接略过
            if (count == 1)
            {
                // 创建1个,另外声明变量好让其能准备作垃圾
                Chessman c = new Chessman(x, y, radius, color, name, this);
                // 记录到棋子列表
                ChessmanList.Add(c);
            }
            // 创建2个
            if (count == 2)
            {
                // 创建1个,另外声明变量好让其能准备作垃圾
                Chessman c1 = new Chessman(x, y, radius, color, name, this);
                // 创建1个,另外声明变量好让其能准备作垃圾
                Chessman c2 = new Chessman(8 - x, y, radius, color, name, this);
                // 记录到棋子列表
                ChessmanList.Add(c1);
                // For a count of 2, the second piece goes to 8 - x. A count of 5 ignores x and
                // places soldiers at columns 0, 2, 4, 6 and 8. Any count other than 1, 2 or 5
                // creates nothing.
                ChessmanList.Add(c2);
            }
            // 创建5个
            else if (count == 5)
            {
                // 一个个的产生兵
                for (int i = 0; i < 5; i++)
                {
                    // 创建1个,另外声明变量好让其能准备作垃圾
                    Chessman c = new Chessman(i * 2, y, radius, color, name, this);
                    // 记录到棋子列表
                    ChessmanList.Add(c);
                }
            }
        }
        /// <summary>
        /// 交换数据棋盘坐标与视于坐标
        /// </summary>
        /// <param name="point">交换数据棋盘坐标与视于坐标</param>
        /// <returns>返回坐标</returns>
        public Point SwitchPixelArray(Point point)
        {
            // A cell never sums above 8 + 9 = 17, while a board pixel sums to at least 50 + 50 =
            // 100, so the sum picks the direction. For example, cell (4, 9) becomes (250, 500),
            // and (250, 500) turns back into (4, 9).
            if (point.X + point.Y > 17)
            {
                return new Point((point.X - Board.marginLeft) / Board.gap, (point.Y - Board.marginTop) / Board.gap);
            }
            else
            {
                return new Point(point.X * Board.gap + Board.marginLeft, point.Y * Board.gap + Board.marginTop);
            }
        }
        /// <summary>
        /// 修正鼠标点击点作用玩家想的那样
        /// </summary>
        /// <param name="point">鼠标点击获取的真实坐标</param>
        /// <returns>返回的修正后的好看坐标</returns>
        public Point FixPoint(Point point)
        {
            // Rounds to the nearest cell, so a click near an intersection lands on it. For
            // example, (173, 248) gives (2.46, 3.96), which becomes (2, 4). Math.Round sends exact
            // halves to the even number, and clicks off the grid yield cells outside 0..8 or 0..9,
            // which ChessRule rejects.
            return new Point()
            {
                X = Math.Round((point.X - Board.marginLeft) / Board.gap),
                Y = Math.Round((point.Y - Board.marginTop) / Board.gap)
            };
        }
        /// <summary>
        /// 通过指定的点去查找此处是否有棋子,如果有就返回此棋子,没有则返回null
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public Chessman FindChessman(Point point)
        {
            // 遍历
            for (int i = 0; i < ChessmanList.Count; i++)
            {
                // Uses exact Point equality, so callers must pass whole-number cells such as
                // FixPoint produces. The first match in list order wins.
                if (point == ChessmanList[i].MovePoint) return ChessmanList[i];
            }
            // 没找到,回NULL
            return null;
        }
    }
}
