/*
 * Defines thin WinForms control subclasses, an integer text box that filters keystrokes, and a
 * small borderless-style status window that paints its message at once.
 */
using System.Windows.Forms;

namespace Client.Pub.WinFormsUI.Controls
{
    public class XLabel : Label
    {
    }

    public class XTextBox : TextBox
    {
    }

    public class XButton : Button
    {
    }

    /// <summary>
    /// 整数输入框：只接受数字、控制键，AllowNegative时还接受'-'
    /// </summary>
    public class XTextBox_Integer : XTextBox
    {
        /// <summary>
        /// Only AllowNegative is read by the key filter below; the other properties are stored but
        /// not used here.
        /// </summary>
        public bool AllowNegative { get; set; }
        public int DigitsInGroup { get; set; }
        public int Flags { get; set; }
        public int MaxDecimalPlaces { get; set; }
        public int MaxWholeDigits { get; set; }
        public string Prefix { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // '-' is accepted at any position and any number of times; text set through Text
            // bypasses this filter entirely.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !(AllowNegative && e.KeyChar == '-'))
            {
                e.Handled = true;
            }
            // The base call runs after Handled is set, so KeyPress subscribers still see the key
            // along with the decision.
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// 状态提示窗
    /// </summary>
    public class StateBar : Form
    {
        Label label = new Label();

        public StateBar()
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(240, 40);
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.label);
        }

        /// <summary>
        /// 显示提示并立即绘制（调用方随后阻塞在服务器调用上）
        /// </summary>
        public void Show(string text)
        {
            // This overload calls the parameterless Form.Show, not itself.
            this.label.Text = text;
            this.Show();
            this.Refresh();
        }
    }
}
