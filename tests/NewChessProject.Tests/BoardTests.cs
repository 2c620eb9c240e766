/*
 * These tests run the whole program through Program.Boards, which logs in, opens the first room
 * and returns each printed board as piece strings. They check the starting layout, the drawn grid
 * lines, and how clicks select, move and capture. Coordinates are board columns 0 to 8 and rows 0
 * to 9, with Black on rows 0 to 3 and Red on rows 6 to 9.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Xunit;
using static NewChessProject.Tests.Program;

namespace NewChessProject.Tests
{
    public class BoardTests
    {
        /// <summary>
        /// Deleting the cookie file makes every test start at the login screen with a fresh user,
        /// which the login commands in Boards expect.
        /// </summary>
        public BoardTests() { System.IO.File.Delete("cookies.txt"); }

        [Fact]
        public void Board_DrawsItsLinesAndThe32PiecesAtTheirStartingPoints()
        {
            string[] board = Boards("show")[0];

            var expected = new List<string>();
            // The back rows differ only in the characters each side uses, and column x takes the
            // x-th character, e.g. x = 4 gives Black将4,0 and Red帅4,9.
            for (int x = 0; x < 9; x++)
            {
                expected.Add($"Black{"车马象士将士象马车"[x]}{x},0");
                expected.Add($"Red{"车马相仕帅仕相马车"[x]}{x},9");
            }
            for (int x = 0; x < 9; x += 2) expected.AddRange(new[] { $"Black卒{x},3", $"Red兵{x},6" });
            foreach (int x in new[] { 1, 7 }) expected.AddRange(new[] { $"Black炮{x},2", $"Red炮{x},7" });
            // Order() on both sides makes the comparison ignore the order in which pieces are
            // printed.
            Assert.Equal(expected.Order(), board.Order());

            // 长线:10 条横线、被河分开的竖线、两边的竖线与九宫的斜线;其余 92 条是兵炮位置的短标记
            var canvas = (Canvas)((MainPage)((Grid)Application.Current.RootVisual).Children[0]).Content;
            var lines = canvas.Children.OfType<Line>().ToList();
            // A board point is drawn at pixel 50 + 50 × index, so column 8 is x 450 and row 9 is y
            // 500; the first two lines are the edge verticals and the other four are the palace
            // diagonals over columns 3 to 5.
            var longLines = new List<string> { "50,50,50,500", "450,50,450,500", "200,50,300,150", "200,150,300,50", "200,400,300,500", "200,500,300,400" };
            for (int i = 0; i < 10; i++) longLines.Add($"50,{50 + 50 * i},450,{50 + 50 * i}");
            // Inner verticals stop at row 4 (y 250) and start again at row 5 (y 300), which leaves
            // the river gap.
            for (int x = 100; x < 450; x += 50) longLines.AddRange(new[] { $"{x},50,{x},250", $"{x},300,{x},500" });
            // A line whose x length plus y length is 10 or less counts as a short mark, so only
            // the 30 long lines listed may be longer than that.
            Assert.Equal(126, lines.Count);
            Assert.Equal(longLines.Order(), lines.Where(l => System.Math.Abs(l.X2 - l.X1) + System.Math.Abs(l.Y2 - l.Y1) > 10).Select(l => $"{l.X1},{l.Y1},{l.X2},{l.Y2}").Order());
        }

        [Fact]
        public void Select_MarksUnmarksAndMovesTheMarkToAnotherOfTheSameColour()
        {
            // Clicking the marked red chariot again clears the mark, and clicking another red
            // piece while one is marked moves the mark to it instead of trying a move.
            var boards = Boards(At(0, 9), "show", At(0, 9), "show", At(0, 9), At(1, 9), "show");

            Assert.Equal(new[] { "Red车0,9*" }, boards[0].Where(p => p.EndsWith("*")));
            Assert.DoesNotContain(boards[1], p => p.EndsWith("*"));
            Assert.Equal(new[] { "Red马1,9*" }, boards[2].Where(p => p.EndsWith("*")));
        }

        [Fact]
        public void Move_GoesWhereTheRuleAllowsElseThePieceStaysMarked()
        {
            // The move to 0,5 is refused because the red pawn on 0,6 is in the way, so the chariot
            // stays marked on 0,9; 0,7 is clear, so the next click moves it there.
            var boards = Boards(At(0, 9), At(0, 5), "show", At(0, 7), "show");

            Assert.Contains("Red车0,9*", boards[0]);
            Assert.Contains("Red车0,7", boards[1]);
            Assert.DoesNotContain("Red车0,9", boards[1]);
        }

        [Fact]
        public void Capture_TakesTheOpponentsPieceWhereTheRuleAllows()
        {
            // The cannon cannot take on 7,2 because nothing stands between rows 7 and 2 in column
            // 7, so it stays marked. Clicking the cannon on 1,7 moves the mark, and 1,0 is then
            // taken over the black cannon on 1,2, which leaves 31 pieces.
            var boards = Boards(At(7, 7), At(7, 2), "show", At(1, 7), At(1, 0), "show");

            Assert.Contains("Red炮7,7*", boards[0]);
            Assert.Contains("Black炮7,2", boards[0]);
            Assert.Equal(31, boards[1].Length);
            Assert.Contains("Red炮1,0", boards[1]);
            Assert.DoesNotContain("Black马1,0", boards[1]);
        }
    }
}
