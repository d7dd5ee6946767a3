/*
 * Builds a read-only text of this computer's authorization details when the form loads, then
 * copies it to the clipboard for the user to pass on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.Pub.WinFormsUI.Docking;
using Client.Pub.WinFormsUI.Controls;
using Client.Pub.Tools;

namespace Client.Pub.MainForm.Login
{
    /// <summary>
    /// 本地授权信息查看
    /// </summary>
   
    public class ViewLocalCer : BaseForm
    {
        private DevComponents.DotNetBar.Controls.TextBoxX tb1;
        private XLabel xLabel1;
        private XLabel xLabel2;
        private XLabel xLabel3;
        private XTextBox xTextBox1;
        private System.ComponentModel.IContainer components = null;

        public ViewLocalCer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tb1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.xLabel1 = new XLabel();
            this.xLabel2 = new XLabel();
            this.xLabel3 = new XLabel();
            this.xTextBox1 = new XTextBox();
            this.SuspendLayout();
            // 
            // tb1
            // 
            this.tb1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tb1.Border.Class = "TextBoxBorder";
            this.tb1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tb1.Font = new System.Drawing.Font("SimSun", 15F);
            this.tb1.Location = new System.Drawing.Point(12, 50);
            this.tb1.Multiline = true;
            this.tb1.Name = "tb1";
            this.tb1.ReadOnly = true;
            this.tb1.Size = new System.Drawing.Size(567, 196);
            this.tb1.TabIndex = 2;
            // 
            // xLabel1
            // 
            this.xLabel1.AutoSize = true;
            this.xLabel1.Font = new System.Drawing.Font("SimSun", 15F);
            this.xLabel1.Location = new System.Drawing.Point(12, 17);
            this.xLabel1.Name = "xLabel1";
            this.xLabel1.Size = new System.Drawing.Size(249, 20);
            this.xLabel1.TabIndex = 0;
            this.xLabel1.Text = "以下是您电脑的授权信息：";
            // 
            // xLabel2
            // 
            this.xLabel2.AutoSize = true;
            this.xLabel2.Font = new System.Drawing.Font("SimSun", 15F);
            this.xLabel2.Location = new System.Drawing.Point(8, 262);
            this.xLabel2.Name = "xLabel2";
            this.xLabel2.Size = new System.Drawing.Size(509, 20);
            this.xLabel2.TabIndex = 3;
            this.xLabel2.Text = "请复制以上信息提交给系统管理员，待系统管理员审核完";
            // 
            // xLabel3
            // 
            this.xLabel3.AutoSize = true;
            this.xLabel3.Font = new System.Drawing.Font("SimSun", 15F);
            this.xLabel3.Location = new System.Drawing.Point(8, 286);
            this.xLabel3.Name = "xLabel3";
            this.xLabel3.Size = new System.Drawing.Size(329, 20);
            this.xLabel3.TabIndex = 4;
            this.xLabel3.Text = "成后，您的电脑才能正常登录系统。";
            // 
            // xTextBox1
            // 
            this.xTextBox1.Location = new System.Drawing.Point(373, 15);
            this.xTextBox1.Name = "xTextBox1";
            this.xTextBox1.Size = new System.Drawing.Size(100, 21);
            this.xTextBox1.TabIndex = 1;
            this.xTextBox1.Visible = false;
            // 
            // ViewLocalCer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(591, 315);
            this.Controls.Add(this.xTextBox1);
            this.Controls.Add(this.xLabel3);
            this.Controls.Add(this.xLabel2);
            this.Controls.Add(this.xLabel1);
            this.Controls.Add(this.tb1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLocalCer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "本地授权信息查看";
            this.Load += new System.EventHandler(this.ViewLocalCer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ViewLocalCer_Load(object sender, EventArgs e)
        {
            this.tb1.Text = Environment.NewLine + Environment.NewLine;
            string CA = ClientComputer.Read_CA().Trim();
            // An empty stored fingerprint code is replaced by a note that the system must be
            // logged into once first.
            if (CA == "")
            {
                CA = "《您需要先登录一次系统才能查看到指纹码》";
            }
            this.tb1.Text = this.tb1.Text + "1、指纹码：" + CA + Environment.NewLine + Environment.NewLine;

            // When CheckIsTrueMac fails, a failure note replaces the MAC address.
            if (!Client.Pub.Tools.ClientComputer.CheckIsTrueMac())
            {
                this.tb1.Text = this.tb1.Text + "2、MAC地址：MAC地址被恶意篡改过，获取失败！" + Environment.NewLine + Environment.NewLine;
            }
            else
            {
                this.tb1.Text = this.tb1.Text + "2、MAC地址：" + Client.Pub.Tools.ClientComputer.GetMacAddress() + Environment.NewLine + Environment.NewLine;
            }
            // Item 3 carries no value, only a prompt for the user's own phone number.
            this.tb1.Text = this.tb1.Text + "3、接收系统短信动态验证码的手机号码(您的手机号码)" + Environment.NewLine + Environment.NewLine;
            // Passing false means the copied text does not stay on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(this.tb1.Text, false);


        }

    }
}
