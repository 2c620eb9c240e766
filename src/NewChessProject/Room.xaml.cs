/*
 * Lobby view: creates 30 rooms (six per row, five rows) and draws them into LayoutRoot.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NewChessProject
{
    public partial class Room : UserControl
    {
        public Room()
        {
            InitializeComponent();
            Game game = new Game();
            game.CreateGameRoom(30);
            game.DrawIn(LayoutRoot);

        }
    }
}
