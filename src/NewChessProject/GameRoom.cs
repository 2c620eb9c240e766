/*
 * Describes one game room (its ID, position, size and seat occupancy) and draws it as a gray
 * Canvas holding two player chairs, a spectator chair and an ID label. DrawIn records the target
 * panel and builds new controls each time, so the seat flags must be set before drawing to change
 * the chair colors. Clicking a drawn room replaces the whole view with a new MainPage.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NewChessProject
{
    public class GameRoom
    {
        //参数
        public int gap=8;
        public Point InitPoint { get; set; }
        public int RoomWidth { get; set; }
        public int RoomHeight { get; set; }
        public int RoomID { get; set; }
        /// <summary>
        /// When true, the red chair is filled blue instead of red; BlackPlayerInChair works the
        /// same way for the black chair.
        /// </summary>
        public bool RedPlayerInChair { get; set; }
        public bool BlackPlayerInChair { get; set; }
        
        //控件
        private Panel container;
        private Canvas room;
        private Rectangle redChair;
        private Rectangle blackChair;
        private Rectangle spectatorChair;

        public GameRoom(int roomID, Point location, int width)
        {
            RoomWidth = width;
            // Uses integer math, so a width of 120 gives a height of 80.
            RoomHeight = RoomWidth*2/3;
            RoomID = roomID;
            InitPoint = location;
        }

        public void DrawIn(Panel control)
        {
            container = control;
            // Each call creates new controls and adds another Canvas to the container; canvases
            // added earlier are not removed.
            Draw();
        }

        private void Draw()
        {
            // A player chair is a third of the width minus gap, inset by gap/2 and placed in the
            // lower half. For width 120 it is 32 square, with left 4 and top 44.
            redChair = new Rectangle()
            {
                Width = RoomWidth/3-gap,
                Height = RoomWidth/3-gap,
                Fill = new RadialGradientBrush(RedPlayerInChair ? Colors.Blue : Colors.Red, Colors.Transparent),
                Margin = new Thickness(gap / 2, RoomHeight/2+gap/2, 0, 0)
            };

            // The spectator chair uses a red-to-black linear gradient that reaches black at offset
            // 0.7. It fills the middle third: 40x40 at (40,40) for width 120.
            GradientStopCollection gradients=new GradientStopCollection()
                                                {
                                                    new GradientStop(){Color=Colors.Red,Offset=0},
                                                    new GradientStop(){Color=Colors.Black,Offset=0.7}
                                                };
            LinearGradientBrush brush=new LinearGradientBrush(gradients,0);
            spectatorChair = new Rectangle()
                                         {
                                             Width = RoomWidth/3,
                                             Height = RoomWidth/3,
                                             Fill = brush,
                                             Margin = new Thickness(RoomWidth / 3, RoomHeight / 2, 0, 0)
                                         };


            // Copies the red chair's size and top so the two player chairs line up. Its left is
            // two thirds of the width plus gap/2, which is 84 for width 120.
            blackChair = new Rectangle()
            {
                Width = redChair.Width,
                Height = redChair.Height,
                Fill = new RadialGradientBrush(BlackPlayerInChair ? Colors.Blue : Colors.Black, Colors.Transparent),
                Margin = new Thickness(RoomWidth * 2 / 3 + gap / 2, redChair.Margin.Top, 0, 0)
            };

            // The font size is a third of the room height (80/3 = 26 with integer division). The
            // label is offset a sixth of the width from the left.
            TextBlock txtRoomID = new TextBlock()
            {
                Foreground = new SolidColorBrush(Colors.Brown),
                Text = "房间 " + RoomID,
                FontFamily = new FontFamily("宋体"),
                FontSize = RoomHeight / 3,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(RoomWidth/6,0,0,0)
            };
            // The margin places the room at InitPoint inside the container, and opacity 0.8 lets
            // the background show through.
            room = new Canvas()
            {
                Width = RoomWidth,
                Height = RoomHeight,
                Margin = new Thickness(InitPoint.X, InitPoint.Y, 0, 0),
                Background = new SolidColorBrush(Colors.LightGray),
                Opacity = 0.8
            };
            //点击房间进入棋盘
            room.MouseLeftButtonDown += room_MouseLeftButtonDown;
            // Children are added in this order, so the label is drawn last, on top of the chairs.
            room.Children.Add(redChair);
            room.Children.Add(blackChair);
            room.Children.Add(spectatorChair);
            room.Children.Add(txtRoomID);
            container.Children.Add(room);
        }

        void room_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Every room opens the same new MainPage, and RoomID is not passed along.
            var project = (App)Application.Current;
            project.RedirectTo(new MainPage());
        }


    }
}
