/*
 * These tests drive the login and room screens through Program.Run. They check the printed element
 * tree, the error output, and the cookies.txt file that the program reads and writes between runs.
 * Each test starts with no cookie file, so the first run gets a new user ID unless the test writes
 * one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace NewChessProject.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// This captures the Text of the user-ID box from each printed tree; a run prints the tree
        /// once at startup and once for each show.
        /// </summary>
        private static readonly Regex UserID = new Regex(@"TextBox txtUserID .* Text=""([^""]*)""");

        public ScreenTests() { File.Delete("cookies.txt"); }

        [Fact]
        public void Start_ShowsNewReadOnlyUserIDAndEmptyNickName()
        {
            // Typing into txtUserID does nothing because the box is read-only, so both prints hold
            // the same GUID.
            string output = Program.Run(new[] { "type txtUserID abc", "show" });

            var ids = UserID.Matches(output).Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, ids.Length);
            Assert.True(Guid.TryParse(ids[0], out _));
            Assert.Equal(ids[0], ids[1]);
            Assert.Contains(@"TextBox txtNickName @110,76 Width=260 Text=""""", output);
        }

        [Fact]
        public void Login_RefusesEmptyOrCommaNickNameThenSavesCookieAndOpensRoom()
        {
            Login login = null;
            IEnumerable<string> Commands()
            {
                // This line runs on the first ReadLine, after startup and the first print, so
                // RootVisual is already set and holds the Login page.
                login = (Login)((Grid)Application.Current.RootVisual).Children[0];
                yield return "click btnLogin";
                yield return "type txtNickName a,b";
                yield return "click btnLogin";
                yield return "show";
                yield return "type txtNickName  bob ";
                yield return "click btnLogin";
                yield return "show";
            }

            string output = Program.Run(Commands());

            // The empty-name message must come first, then the comma message, then a Login print
            // after it, and finally the Room print.
            int empty = output.IndexOf("请输入昵称!\n"), comma = output.IndexOf("昵称不能包含非法字符!\n");
            int stays = output.IndexOf("Login @0,0", comma), room = output.IndexOf("Room @0,0");
            Assert.True(0 < empty && empty < comma && comma < stays && stays < room);
            // The spaces around " bob " are gone from the saved cookie, which holds the user ID, a
            // comma and the nickname; the login button stays disabled after a successful login.
            Assert.Equal(login.txtUserID.Text + ",bob", File.ReadAllText("cookies.txt"));
            Assert.False(login.btnLogin.IsEnabled);
        }

        [Fact]
        public void ReturnVisit_ShowsSameUserIDAndNickName()
        {
            string first = Program.Run(new[] { "type txtNickName bob", "click btnLogin" });
            // A run with no commands still prints the startup tree, filled in from the cookie the
            // first run wrote.
            string second = Program.Run(new string[0]);

            Assert.Equal(UserID.Match(first).Groups[1].Value, UserID.Match(second).Groups[1].Value);
            Assert.Contains(@"TextBox txtNickName @110,76 Width=260 Text=""bob""", second);
        }

        [Fact]
        public void Room_Shows30RoomsSixARowWithTheirChairs()
        {
            string output = Program.Run(new[] { "type txtNickName bob", "click btnLogin", "show" });

            // The room's three rectangles are placed relative to its canvas at 40,40: 44,84 and
            // 124,84 for the two 32-pixel ones and 80,80 for the 40-pixel one.
            Assert.Contains(@"
      Canvas @40,40 Width=120 Height=80 Background=LightGray
        Rectangle @44,84 Width=32 Height=32 Fill=RadialGradientBrush(Red,Transparent)
        Rectangle @124,84 Width=32 Height=32 Fill=RadialGradientBrush(Black,Transparent)
        Rectangle @80,80 Width=40 Height=40 Fill=LinearGradientBrush(Red,Black)
        TextBlock @60,40 Text=""房间 1"" Foreground=Brown
".ReplaceLineEndings("\n"), output);
            var rooms = Regex.Matches(output, @"Canvas @(\d+),(\d+) Width=120 Height=80 Background=LightGray\n(.*Rectangle.*\n){3}.*Text=""房间 (\d+)""");
            Assert.Equal(30, rooms.Count);
            for (int i = 0; i < 30; i++)
            {
                // Rooms are laid out six to a row, 140 apart across and 120 apart down; index 7
                // (room 8) sits at 40 + 1×140, 40 + 1×120 = 180,160.
                Assert.Equal($"{40 + i % 6 * 140},{40 + i / 6 * 120},{i + 1}", $"{rooms[i].Groups[1]},{rooms[i].Groups[2]},{rooms[i].Groups[4]}");
            }
        }

        [Fact]
        public void BadCookie_IsReportedToThePageAndTheProgramGoesOn()
        {
            const string notGuid = "zzzzzzzz-zzzz-zzzz-zzzz-zzzzzzzzzzzz";
            // The cookie holds an ID that Guid cannot parse, saved with a valid nickname.
            File.WriteAllText("cookies.txt", notGuid + ",bob");

            string output = Program.Run(new[] { "show" }, out string errors);

            // The message is taken from the same FormatException, so the check does not depend on
            // its wording.
            string message = Assert.Throws<FormatException>(() => new Guid(notGuid)).Message;
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application " + message, errors);
            // Only the root Grid is printed, at startup and for show, with nothing under it; the
            // program kept reading commands after the error, but no page was added.
            Assert.Equal("Grid @0,0\nGrid @0,0\n", output);
        }
    }
}
