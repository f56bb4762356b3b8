/*
 * Builds a Windows Forms tray icon for a WPF window, with an Open entry and an Exit entry that act
 * back on that window. Create stores the window in X and builds s_notifyIcon, and the click
 * handlers read both, so Create has to run before any of them fires. A left double-click on the
 * icon and the Open entry both go through Center_Click, which restores, shows and raises the
 * window. Exit hides the icon and shuts down the WPF application.
 */
using ConfigAp.ui.handle;
using System;
using System.Windows;
using WinForms = System.Windows.Forms;

namespace ConfigAp
{
    public class NotifyIconObject
    {
        internal static WinForms.NotifyIcon s_notifyIcon = null;
        internal static WinForms.ContextMenuStrip SystemIcoMenu = new WinForms.ContextMenuStrip();
        internal static WinForms.ToolStripMenuItem Exit = new WinForms.ToolStripMenuItem();
        internal static WinForms.ToolStripMenuItem Center = new WinForms.ToolStripMenuItem();
        /// <summary>
        /// The window passed to Create. The handlers act on it, so it stays null until Create runs.
        /// </summary>
        private static Window X;

        public static void Create(Window MainWindow, System.Drawing.Icon ico, string NotifyName = "", string BalloonTipText = "", bool bShow = true)
        {
            X = MainWindow;
            s_notifyIcon = new WinForms.NotifyIcon();
            // An empty string, which is the default, falls back to API.ModelName for both the
            // balloon text and the tooltip. A null argument is not equal to "", so it is assigned
            // as given.
            if (BalloonTipText == "")
            {
                s_notifyIcon.BalloonTipText = handle.API.ModelName;
            }
            else
            {
                s_notifyIcon.BalloonTipText = BalloonTipText;
            }
            if (NotifyName == "")
            {
                s_notifyIcon.Text = handle.API.ModelName;
            }
            else
            {
                s_notifyIcon.Text = NotifyName;
            }
            s_notifyIcon.Icon = ico;
            s_notifyIcon.ContextMenuStrip = SystemIcoMenu;
            s_notifyIcon.MouseDoubleClick += new WinForms.MouseEventHandler(notifyIcon_MouseDoubleClick);


            // c is a transform matrix whose M11 and M22 factors divide the 150 by 22 base size. At
            // a factor of 1.5 this gives 100 by 14, since 22 / 1.5 = 14.67 and the int cast drops
            // the fraction.
            var c = SclaeForm.Scale();


            //menuitem
            SystemIcoMenu.Size = new System.Drawing.Size((int)(150 / c.M11), (int)(22 / c.M22));
            // Center is added before Exit, so Open is the top entry.
            SystemIcoMenu.Items.AddRange(new WinForms.ToolStripItem[] { Center, Exit });
            //背景色
            SystemIcoMenu.BackColor = System.Drawing.Color.White;
            //自定义渲染
            SystemIcoMenu.Renderer = new GridStrip.GridStripRenderer();

            setupItemParameters(Exit, "Exit", c);
            Exit.Click += new EventHandler(Exit_Click);

            setupItemParameters(Center, "Open", c);
            Center.Click += new EventHandler(Center_Click);

            // Visibility is set last, after the menu and handlers are wired, so within Create the
            // icon never shows without them. Passing bShow as false leaves it hidden.
            s_notifyIcon.Visible = bShow;
        }

        /// <summary>
        /// 相同菜单项的共同参数
        /// </summary>
        private static void setupItemParameters(WinForms.ToolStripMenuItem item, string name, System.Windows.Media.Matrix m)
        {
            item.Text = name;
            item.Size = new System.Drawing.Size((int)(150 / m.M11), (int)(22 / m.M22));
            item.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            item.ForeColor = System.Drawing.Color.WhiteSmoke;
        }
        //激活通知图标
        private static void notifyIcon_MouseDoubleClick(object sender, WinForms.MouseEventArgs e)
        {
            // Only a left double-click restores the window. Center_Click ignores its arguments, so
            // passing nulls is enough, and the right button still opens the context menu.
            if (e.Button == WinForms.MouseButtons.Left)
            {
                Center_Click(null, null);
            }
        }
        //退出
        private static void Exit_Click(object sender, EventArgs e)
        {
            try
            {
                // The icon is hidden before shutdown so it leaves the tray. If either call throws
                // a SystemException, the catch tries the shutdown again.
                s_notifyIcon.Visible = false;
                Application.Current.Shutdown();
            }
            catch (System.SystemException)
            {
                Application.Current.Shutdown();
            }
        }

        //单击通知图标
        private static void Center_Click(object sender, EventArgs e)
        {
            //窗口从最小化恢复单击通知图标后，就在最前面显示
            try
            {
                // Restoring from Minimized and showing come before the Topmost toggle, so the
                // raise acts on a visible window. Any exception, including a null X when Create
                // has not run, is swallowed, and the click then does nothing.
                if (X.WindowState == WindowState.Minimized)
                {
                    X.WindowState = WindowState.Normal;
                }
                if (X.Visibility != Visibility.Visible)
                {
                    X.Show();
                }
                // Setting Topmost to true and then false lifts the window above others once
                // without keeping it pinned on top.
                X.Topmost = true;
                X.Topmost = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
