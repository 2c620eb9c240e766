/*
 * Chess view: creates a Chess on canvas1, then sets up the board and after it the pieces.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ChessNewInstance;
namespace NewChessProject
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            Chess chess = new Chess(canvas1);
            chess.InitBoard();
            chess.InitChessman();
        }
    }
}
