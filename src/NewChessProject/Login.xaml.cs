/*
 * Login view that restores a user ID and nickname from the page cookie, or creates a new ID, and
 * shows them. On login it writes them back as "id,nickname" and then switches the app to the Room
 * view. The ID box is read-only, so only the nickname can be edited.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NewChessProject
{
    public partial class Login : UserControl
    {
        private Guid userID;
        private string nickName="";
        public Login()
        {
            InitializeComponent();
            Load();
        }

        private void Load()
        {
            LoadFromCookie();
            txtUserID.Text = userID.ToString();
            txtUserID.IsReadOnly = true;
            txtNickName.Text = nickName;

        }

        private void LoadFromCookie()
        {
            string cookies = System.Windows.Browser.HtmlPage.Document.Cookies;
            // The cookie is used only when splitting on ',' gives exactly two parts and the first
            // part has the 36-character length of a GUID string; anything else falls through to a
            // new ID.
            if (cookies.Contains(","))
            {
                var splits = cookies.Split(',');
                if (splits.Length == 2 && splits[0].Length == Guid.Empty.ToString().Length)
                {
                    userID = new Guid(splits[0]);
                    nickName = splits[1];
                    return;
                }
            }

            //初始化一个新guid
            userID = Guid.NewGuid();
        }


        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // The input is trimmed, so text made only of spaces counts as empty.
            nickName = txtNickName.Text.Trim();
            if (nickName=="")
            {
                MessageBox.Show("请输入昵称!");
            }
            else if (nickName.Contains(","))
            {
                // A comma is rejected because it is the separator that LoadFromCookie splits on.
                MessageBox.Show("昵称不能包含非法字符!");
            }
            else
            {
                // The button is disabled before redirecting, so further clicks cannot write the
                // cookie or navigate again.
                btnLogin.IsEnabled = false;
                System.Windows.Browser.HtmlPage.Document.Cookies = userID + "," + nickName;

                var project= (App)Application.Current;
                project.RedirectTo(new Room());

            }
        }

    }
}
