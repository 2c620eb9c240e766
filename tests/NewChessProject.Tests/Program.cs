/*
 * These helpers run the program in-process as a command-line session. Run swaps Console's input,
 * output and error for in-memory ones, calls App.Main and returns what was printed. Boards builds
 * on Run to reach a board and turn each printed board into short piece strings. Console is
 * replaced globally and never restored, so runs must not overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NewChessProject;
using Xunit;

// 程序共用 Application.Current、标准输入输出与 cookies.txt,测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewChessProject.Tests
{
    // 像 README 那样启动程序:命令逐行从标准输入读入,读完即结束
    internal static class Program
    {
        /// <summary>
        /// Each ReadLine pulls one line from the enumerator, so a lazy sequence runs its code only
        /// when the program asks for the next command; null ends the input.
        /// </summary>
        private sealed class Input(IEnumerator<string> lines) : TextReader
        {
            public override string ReadLine() => lines.MoveNext() ? lines.Current : null;
        }

        public static string Run(IEnumerable<string> commands) => Run(commands, out _);

        public static string Run(IEnumerable<string> commands, out string errors)
        {
            var output = new StringWriter();
            var error = new StringWriter();
            Console.SetIn(new Input(commands.GetEnumerator()));
            Console.SetOut(output);
            Console.SetError(error);
            App.Main();
            errors = error.ToString();
            return output.ToString();
        }

        // 登录,点第一个房间进入棋盘,再执行命令;返回每次 show 的棋子,如 "Red车0,9",选中的带 "*"
        public static List<string[]> Boards(params string[] commands)
        {
            // The point 100,60 lies inside the first room's 120 by 80 canvas at 40,40.
            string output = Run(new[] { "type txtNickName bob", "click btnLogin", "click 100 60" }.Concat(commands));
            // Every print starts with the root line "Grid @0,0", so splitting on it gives one
            // chunk per print, and only chunks that contain canvas1 are kept.
            return output.Split("Grid @0,0\n").Where(show => show.Contains("canvas1")).Select(show => Piece.Matches(show).Select(m =>
                $"{m.Groups[4]}{m.Groups[5]}{(double.Parse(m.Groups[1].Value) - 35) / 50},{(double.Parse(m.Groups[2].Value) - 35) / 50}" + (m.Groups[3].Success ? "*" : "")).ToArray()).ToList();
        }

        /// <summary>
        /// The pattern matches a 30 by 30 piece canvas, with a blue background when selected,
        /// followed by a line with its Fill colour and one with its single character. The canvas
        /// corner is at 35 + 50 × index, so (X − 35) / 50 gives the board point, e.g. 385 gives 7.
        /// </summary>
        private static readonly Regex Piece = new Regex(@"Canvas @([\d.]+),([\d.]+) Width=30 Height=30( Background=Blue)?\n.*Fill=(\w+)\n.*Text=""(.)""");

        // 点击棋盘上第 x 列第 y 行的点
        public static string At(int x, int y) => $"click {50 + 50 * x} {50 + 50 * y}";
    }
}
