/*
 * These tests check the move rules directly on a Chess built over a bare Canvas, without running
 * the program. Can asks the rule whether the piece at one point may go to another. Put moves a
 * piece by setting MovePoint with no rule check, which sets up test positions. xUnit creates a new
 * instance for each test, so every test starts from the initial layout.
 */
using System.Windows;
using System.Windows.Controls;
using ChessNewInstance;
using Xunit;

namespace NewChessProject.Tests
{
    // 象棋规则,棋局按 MainPage 的方式建立
    public class RuleTests
    {
        private readonly Chess chess = new Chess(new Canvas());

        public RuleTests()
        {
            chess.InitBoard();
            chess.InitChessman();
        }

        private bool Can(int x1, int y1, int x2, int y2) => chess.Action.Rule.IsCanMove(chess.FindChessman(new Point(x1, y1)), new Point(x2, y2));

        private void Put(int x1, int y1, int x2, int y2) => chess.FindChessman(new Point(x1, y1)).MovePoint = new Point(x2, y2);

        [Fact]
        public void Che_MovesAlongAClearLineAndNotPastAPiece()
        {
            Assert.True(Can(0, 9, 0, 7));
            Assert.False(Can(0, 9, 0, 5));
            // A diagonal step is never a chariot move.
            Assert.False(Can(0, 9, 1, 8));
        }

        [Fact]
        public void Ma_MovesOneAndTwoUnlessItsLegIsBlocked()
        {
            Assert.True(Can(1, 9, 2, 7));
            // 3,8 is refused while the red elephant on 2,9 blocks the horse's leg; moving that
            // elephant to 4,7 frees it.
            Assert.False(Can(1, 9, 3, 8));
            Assert.False(Can(1, 9, 1, 7));
            Put(2, 9, 4, 7);
            Assert.True(Can(1, 9, 3, 8));
            // The cannon moved onto 1,6 sits on the leg of the two-row jump from 1,5 to 2,7.
            Put(1, 9, 1, 5);
            Put(1, 7, 1, 6);
            Assert.False(Can(1, 5, 2, 7));
        }

        [Fact]
        public void Xiang_NeedsAnEmptyEyeAndStaysOnItsSideOfTheRiver()
        {
            Assert.True(Can(2, 9, 4, 7));
            // The advisor moved onto 3,8 fills the eye between 2,9 and 4,7.
            Put(3, 9, 3, 8);
            Assert.False(Can(2, 9, 4, 7));
            // Red's elephant on row 5 may not cross to row 3, and the black one put on row 4 may
            // not cross to row 6; each may still move on its own side.
            Put(2, 9, 4, 5);
            Assert.False(Can(4, 5, 2, 3));
            Assert.True(Can(4, 5, 2, 7));
            Put(2, 0, 4, 4);
            Assert.False(Can(4, 4, 2, 6));
            Assert.True(Can(4, 4, 6, 2));
        }

        [Fact]
        public void ShiAndJiang_StayInsideThePalace()
        {
            Assert.True(Can(3, 9, 4, 8));
            Assert.False(Can(3, 9, 2, 8));
            // Advisors move only diagonally and the general only straight, so 3,9 to 3,8 and 4,9
            // to 3,8 are both refused.
            Assert.False(Can(3, 9, 3, 8));
            Assert.True(Can(4, 9, 4, 8));
            Assert.False(Can(4, 9, 3, 8));
            // The palace spans columns 3 to 5, and rows 7 to 9 for Red or 0 to 2 for Black; from
            // the corner 3,7, both 2,7 and 3,6 lie outside it.
            Put(4, 9, 3, 7);
            Assert.False(Can(3, 7, 2, 7));
            Assert.False(Can(3, 7, 3, 6));
            Assert.True(Can(4, 0, 4, 1));
            Put(4, 0, 5, 2);
            Assert.False(Can(5, 2, 5, 3));
            Assert.True(Can(5, 0, 4, 1));
            Assert.False(Can(5, 0, 6, 1));
        }

        [Fact]
        public void Pao_MovesOnAClearLineAndCapturesOverExactlyOnePiece()
        {
            Assert.True(Can(1, 7, 1, 3));
            Assert.True(Can(1, 7, 4, 7));
            // 1,2 holds the black cannon with nothing in between, so it cannot be taken; 7,7 holds
            // Red's own cannon; 1,0 can be taken by jumping over the black cannon on 1,2.
            Assert.False(Can(1, 7, 1, 2));
            Assert.False(Can(1, 7, 7, 7));
            Assert.True(Can(1, 7, 1, 0));

            Chessman taken = chess.FindChessman(new Point(1, 0));
            // EatChessman removes the taken horse from ChessmanList and leaves the cannon on 1,0.
            chess.Action.EatChessman(chess.FindChessman(new Point(1, 7)), taken);
            Assert.Equal(31, chess.ChessmanList.Count);
            Assert.DoesNotContain(taken, chess.ChessmanList);
            Assert.Equal("炮", chess.FindChessman(new Point(1, 0)).Name);
        }

        [Fact]
        public void Bing_GoesForwardBeforeTheRiverAndSidewaysAfterIt()
        {
            // Red pawns move toward row 0; from row 6 only a forward step is allowed, and after
            // being put on 0,4 across the river they may also step sideways but never back.
            Assert.True(Can(0, 6, 0, 5));
            Assert.False(Can(0, 6, 1, 6));
            Assert.False(Can(0, 6, 0, 7));
            Put(0, 6, 0, 4);
            Assert.True(Can(0, 4, 1, 4));
            Assert.False(Can(0, 4, 0, 5));
            // Black pawns move toward row 9, so 2,3 to 2,2 is a backward step and 2,3 to 3,3 is a
            // sideways step before the river; once put on 2,5, the sideways step is allowed.
            Assert.True(Can(0, 3, 0, 4));
            Assert.False(Can(2, 3, 2, 2));
            Assert.False(Can(2, 3, 3, 3));
            Put(2, 3, 2, 5);
            Assert.True(Can(2, 5, 3, 5));
        }
    }
}
