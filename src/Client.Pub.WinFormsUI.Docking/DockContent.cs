/*
 * Holds the logged-in user in one static object shared by every form, and declares the callback a
 * main window implements to receive login details.
 */
using System.Windows.Forms;
using Common.DataType.Pub;

namespace Client.Pub.WinFormsUI.Docking
{
    public class DockContent : Form
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static UserInfo_DataContract_Object userinfo = new UserInfo_DataContract_Object();
    }

    public class BaseForm : DockContent
    {
    }

    /// <summary>
    /// 主窗体，由主程序实现
    /// </summary>
    public interface IMainForm
    {
        void SetLoginInfo(string user, string company);
    }
}
