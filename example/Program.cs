/*
 * Runs the example client. It fills the shared login user in DockContent.userinfo and prints what
 * IP1.getIP returns. It then shows SelectCompany, MobileCode and ViewLocalCer as modal dialogs,
 * one after another, before running the main window, which is handed to SelectCompany as its
 * IMainForm.
 */
using System;
using System.Windows.Forms;
using Client.Pub.MainForm.Login;
using Client.Pub.WinFormsUI.Docking;

namespace Example
{
    /// <summary>
    /// 主程序的主窗体：标题显示登录信息
    /// </summary>
    class MainWindow : Form, IMainForm
    {
        /// <summary>
        /// The user and the company are joined by one space to form the window title.
        /// </summary>
        public void SetLoginInfo(string user, string company)
        {
            this.Text = user + " " + company;
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            DockContent.userinfo.EmployeeCode = "E001";
            DockContent.userinfo.EmployeeName = "张三";
            DockContent.userinfo.FirstCompanyID = 17;
            DockContent.userinfo.SecondCompanyID = 18;
            Console.WriteLine(IP1.getIP());
            MainWindow main = new MainWindow();
            // ShowDialog blocks, so each dialog closes before the next opens, and main is run only
            // after all three.
            new SelectCompany(main).ShowDialog();
            new MobileCode().ShowDialog();
            new ViewLocalCer().ShowDialog();
            Application.Run(main);
        }
    }
}
