/*
 * Decides whether a piece may move from its current cell to a target cell under Chinese chess
 * movement rules. IsCanMove bounds-checks the target, maps the piece's name to a ChessType and
 * applies the test for that type. Tests that depend on blocking read the live piece list through
 * Action.Parent: OutCount counts pieces in between, and IsExists checks a single cell. IsCanMove
 * itself reads no colours.
 */
using System.Windows;
using System;

namespace ChessNewInstance
{
    /// <summary>
    /// 象棋的规则
    /// </summary>
    public class ChessRule
    {
        // 行为动作
        /// <summary>
        /// 行为动作
        /// </summary>
        public ChessAction Action { get; set; }

        public ChessRule(ChessAction action)
        {
            // 记录
            this.Action = action;
        }

        /// <summary>
        /// 根据规则判断棋子在现在的条件下可不可以移动到指定点
        /// </summary>
        /// <param name="chessman"></param>
        /// <param name="moveTo"></param>
        /// <returns></returns>
        public bool IsCanMove(Chessman chessman, Point moveTo)
        {
            // 申请变量
            int x1 = (int)chessman.MovePoint.X, y1 = (int)chessman.MovePoint.Y, x2 = (int)moveTo.X, y2 = (int)moveTo.Y;
            // 不能超出棋盘
            if (x2 >= 0 && x2 < 9 && y2 >= 0 && y2 < 10 // 不越界
                // 不是自己
                && (x1 != x2 || y1 != y2))
            {
                // Cells run 0..8 across and 0..9 down, and staying put is refused. A name outside
                // the known set throws from GetChessTypeByName.
                switch (GetChessTypeByName(chessman.Name))
                {
                    case ChessType.Bing:
                        // 判断距离
                        if (Math.Abs(y2 - y1) + Math.Abs(x2 - x1) == 1)
                        {
                            // 判断位置
                            if (chessman.IsUp)
                            {
                                // Top-side soldiers advance toward larger y and may step sideways
                                // only once past the river. For example, (4, 5) to (5, 5) is
                                // allowed, but (4, 3) to (5, 3) is not.
                                if ((x1 == x2 && y2 > y1) || (y1 == y2 && y1 > 4)) return true;
                            }
                            else
                            {
                                // The bottom side mirrors this: forward means smaller y, and
                                // sideways steps are allowed only once y1 is below 5.
                                if ((x1 == x2 && y1 > y2) || (y1 == y2 && y1 < 5)) return true;
                            }
                        }
                        break;

                    case ChessType.Che:
                        // 统计中间的棋子区域
                        int xcount, ycount;
                        // 调用统计方法
                        OutCount(chessman.MovePoint, moveTo, out xcount, out ycount);
                        // 判断是否移动
                        if ((x1 == x2 && ycount == 0) || (y1 == y2 && xcount == 0)) return true;
                        // A chariot needs a straight line with nothing strictly between. A
                        // diagonal target matches neither test and ends as false.
                        break;

                    case ChessType.Jiang:
                        // 判断距离
                        if (Math.Abs(y2 - y1) + Math.Abs(x2 - x1) == 1)
                        {
                            // 判断方位
                            if (chessman.IsUp)
                            {
                                // The palace is columns 3 to 5, rows 0 to 2 for the top side and
                                // rows 7 to 9 for the bottom.
                                if (2 < x2 && x2 < 6 && y2 < 3) return true;
                            }
                            else
                            {
                                if (2 < x2 && x2 < 6 && y2 > 6) return true;
                            }
                        }
                        break;

                    // A horse moves two cells along one axis and one along the other. It is
                    // blocked by a piece on the adjacent cell in the long direction; for example,
                    // (1, 0) to (2, 2) is blocked by (1, 1). The integer midpoint is exact because
                    // the long leg is always 2.
                    case ChessType.Ma:
                        #region 马规则

                        // 判断距离
                        if (Math.Abs(y2 - y1) == 2 && Math.Abs(x2 - x1) == 1)
                        {
                            // 竖走时判断
                            if (!IsExists(new Point(x1, (y1 + y2) / 2))) return true;
                        }
                        else if (Math.Abs(y2 - y1) == 1 && Math.Abs(x2 - x1) == 2)
                        {
                            // 横走时判断
                            if (!IsExists(new Point((x1 + x2) / 2, y1))) return true;
                        }

                        #endregion
                        break;

                    case ChessType.Shi:
                        // 判断距离
                        if (Math.Abs(y2 - y1) == 1 && Math.Abs(x2 - x1) == 1)
                            // 判断方位
                            if (chessman.IsUp)
                            {
                                if (2 < x2 && x2 < 6 && y2 < 3) return true;
                            }
                            else
                            {
                                if (2 < x2 && x2 < 6 && y2 > 6) return true;
                            }
                        break;

                    // An elephant moves two diagonally and is blocked by a piece at the midpoint.
                    // From the top it only reaches even rows, so y2 < 6 means at most row 4. From
                    // the bottom it reaches odd rows, so y2 > 4 means row 5 or below the river.
                    case ChessType.Xiang:
                        // 判断距离
                        if (Math.Abs(y2 - y1) == 2 && Math.Abs(x2 - x1) == 2)
                            // 判断是否象眼有子
                            if (!IsExists(new Point((x1 + x2) / 2, (y1 + y2) / 2)))
                                // 判断方向是否越过棋盘
                                if ((chessman.IsUp && y2 < 6) || (!chessman.IsUp && y2 > 4))
                                    return true;
                        break;

                    case ChessType.Pao:
                        // 统计中间的棋子区域
                        int xpao, ypao; bool flag;
                        // 调用统计方法
                        OutCount(chessman.MovePoint, moveTo, out xpao, out ypao);
                        // A cannon either moves to an empty cell with nothing between, or captures
                        // an occupied cell with exactly one piece between as a screen.
                        flag = IsExists(moveTo);
                        // 判断是否移动(不吃子状态或吃子状态)
                        if ((x1 == x2 && ((ypao == 0 && !flag) || (ypao == 1 && flag))) || (y1 == y2 && ((xpao == 0 && !flag) || (xpao == 1 && flag))))
                            // 允许动作
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// 通过棋子名称,获取棋子枚举类型
        /// </summary>
        /// <param name="name">棋子名</param>
        /// <returns>棋子枚举类型</returns>
        public ChessType GetChessTypeByName(string name)
        {
            // Both colours' spellings map to the same type.
            switch (name)
            {
                case "兵":
                case "卒":
                    return ChessType.Bing;
                case "炮":
                    return ChessType.Pao;
                case "车":
                    return ChessType.Che;
                case "马":
                    return ChessType.Ma;
                case "士":
                case "仕":
                    return ChessType.Shi;
                case "将":
                case "帅":
                    return ChessType.Jiang;
                case "象":
                case "相":
                    return ChessType.Xiang;
            }
            // 解除不管意外状况
            throw new Exception("未知名称:" + name);
        }
        /// <summary>
        /// 统计两个点直线中间有没有棋子
        /// </summary>
        /// <param name="start">起点</param>
        /// <param name="end">终点</param>
        /// <param name="xCount">横有几个</param>
        /// <param name="yCount">竖有几个</param>
        public void OutCount(Point start, Point end, out int xCount, out int yCount)
        {
            // 先赋值为0
            xCount = yCount = 0;
            // 配合计数器用来遍例
            Point temp;
            // Counts pieces strictly between start and end on start's row (xCount) or start's
            // column (yCount). The strict bounds exclude the moving piece and the target. Both
            // counts are taken whatever the direction, so callers read only the one matching their
            // line.
            for (int i = 0; i < Action.Parent.ChessmanList.Count; i++)
            {
                temp = Action.Parent.ChessmanList[i].MovePoint;
                if (start.Y == temp.Y && (Math.Min(start.X, end.X) < temp.X && temp.X < Math.Max(start.X, end.X)))
                {
                    xCount++;
                }
                if (start.X == temp.X && (Math.Min(start.Y, end.Y) < temp.Y && temp.Y < Math.Max(start.Y, end.Y)))
                {
                    yCount++;
                }
            }
        }
        /// <summary>
        /// 判断此点有没有棋子
        /// </summary>
        /// <param name="point">点</param>
        /// <returns>是或否</returns>
        public bool IsExists(Point point)
        {
            // True when any piece, of either colour, stands exactly on the cell.
            return Action.Parent.FindChessman(point) == null ? false : true;
        }
    }
}
