/*
 * Applies moves for a Chess game. MoveTo asks ChessRule whether a piece may go to a cell; if so,
 * it clears the selection, animates the piece and records the new cell. EatChessman reuses MoveTo
 * toward the target's cell and removes the target only when that move was legal. Positions stay in
 * cells until PlayMove converts them to pixels.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace ChessNewInstance
{
    /// <summary>
    /// 象棋行为动作类
    /// </summary>
    public class ChessAction
    {
        // 自己是哪个棋局里的
        /// <summary>
        /// 自己是哪个棋局里的
        /// </summary>
        public Chess Parent { get; set; }

        // 象棋规则
        /// <summary>
        /// 象棋规则
        /// </summary>
        public ChessRule Rule { get; set; }

        // 构造象棋行为动作
        /// <summary>
        /// 构造象棋行为动作
        /// </summary>
        /// <param name="ownChess">所属棋局</param>
        public ChessAction(Chess ownChess)
        {
            // 把哪个棋局缓存下
            Parent = ownChess;
            // 创建象棋规则实例
            Rule = new ChessRule(this);
        }
        /// <summary>
        /// 吃掉对方棋
        /// </summary>
        /// <param name="moveChessman">移动的棋子</param>
        /// <param name="eatChessman">被吃的棋子</param>
        public void EatChessman(Chessman moveChessman, Chessman eatChessman)
        {
            // The captured piece is removed only after the rule check, while it still occupies its
            // cell. The cannon rule needs that cell occupied to allow a capture over a screen.
            if (MoveTo(moveChessman, eatChessman.MovePoint))
            {
                // 吃掉它
                eatChessman.GoToDead();
            }
        }
        /// <summary>
        /// 移动至指点位置
        /// </summary>
        /// <param name="chessman">要移动的棋子</param>
        /// <param name="moveTo">当前点至moveTo点</param>
        public bool MoveTo(Chessman chessman, Point moveTo)
        {
            // 是否是合法移动
            bool flag = Rule.IsCanMove(chessman, moveTo);
            // 如果合法才处理
            if (flag)
            {
                chessman.ReadyMove = false;
                chessman.chessman.Background = null;
                // 判断动作
                PlayMove(chessman, moveTo);
                // MovePoint changes only after PlayMove, which reads the old value as the
                // animation's start; setting it first would make the piece jump.
                chessman.MovePoint = moveTo;
                return true;
            }
            else return false;
        }
        // 播放移动的动画
        private void PlayMove(Chessman chessman, Point moveTo)
        {
            // 使用变量
            moveTo = Parent.SwitchPixelArray(moveTo);
            // The piece was placed by a Margin at its initial cell, so Canvas.Left/Top act as
            // offsets from there. Moving from (0, 9) to (0, 7) animates Top from 0 to 400 - 500 =
            // -100 over 200 ms.
            Point initPoint = Parent.SwitchPixelArray(chessman.InitPoint);
            Point movePoint = Parent.SwitchPixelArray(chessman.MovePoint);

            // 创建故事板
            Storyboard story = new Storyboard();
            // 创建动画x坐标
            DoubleAnimation animationX = new DoubleAnimation();
            animationX.Duration = new Duration(System.TimeSpan.FromMilliseconds(200));
            animationX.From = movePoint.X - initPoint.X;
            animationX.To = moveTo.X - initPoint.X;
            // 创建动画y坐标
            DoubleAnimation animationY = new DoubleAnimation();
            animationY.Duration = new Duration(System.TimeSpan.FromMilliseconds(200));
            animationY.From = movePoint.Y - initPoint.Y;
            animationY.To = moveTo.Y - initPoint.Y;
            // 设置动画目标
            Storyboard.SetTarget(animationX, chessman.chessman);
            Storyboard.SetTarget(animationY, chessman.chessman);
            // 设置动画所用属性
            Storyboard.SetTargetProperty(animationX, new PropertyPath("(Canvas.Left)"));
            Storyboard.SetTargetProperty(animationY, new PropertyPath("(Canvas.Top)"));
            // 把动画加入故事板
            story.Children.Add(animationX);
            story.Children.Add(animationY);
            // 开始执行动画
            story.Begin();
            // 把动画放到垃圾桶中
            story = null;
        }
    }
}
