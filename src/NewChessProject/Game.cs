/*
 * Builds a numbered set of GameRoom objects laid out on a grid and draws each one into a given
 * panel. CreateGameRoom must run before DrawIn, because DrawIn reads GameRoomList.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NewChessProject
{
    public class Game
    {
        private List<GameRoom> _gameRoomList;

        public List<GameRoom> GameRoomList
        {
            get { return _gameRoomList; }
            set { _gameRoomList = value; }
        }

        public void CreateGameRoom(int count)
        {
            // Replaces any existing list, so a second call discards the earlier rooms.
            GameRoomList=new List<GameRoom>();
            int startX = 40;
            int width = 120;
            int canvasWidth = 800;
            int x = 0;
            int y = 0;
            for (int i = 0; i < count; i++)
            {
                // Six columns fit, since 800/120 = 6, with a 20-pixel gap between columns. For i =
                // 7 the column is 1, so x = 1*120 + 40 + 1*20 = 180.
                x = i%(canvasWidth/width)*width + startX + i%(canvasWidth/width) * 20;//间隔20
                // The row is i / 6 and the row stride is the full width of 120, although a room is
                // only 80 high. For i = 7, y = 1*120 + 40 = 160.
                y = i / (canvasWidth / width) * width + startX;
                Point initPoint=new Point(x,y);
                // Room IDs start at 1, not 0.
                GameRoom room = new GameRoom(i+1,initPoint,width);
                GameRoomList.Add(room);
            }
        }

        public void DrawIn(Panel control)
        {
            for (int i = 0; i < GameRoomList.Count; i++)
            {
                GameRoomList[i].DrawIn(control);
            }
        }
    }
}
