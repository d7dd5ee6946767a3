/*
 * Holds two login-time dialogs and the resource accessor for this assembly. SelectCompany lists
 * the user's first and second companies. Each selection parses the chosen entry back into code,
 * name and ID, writes them into the shared DockContent.userinfo and updates the main form's login
 * caption, so closing the form only ends the choice. MobileCode asks for an SMS code, checks it
 * through the digital-certificate service and sets DialogResult.OK on a match; its link asks the
 * service to send a new code. Resources lazily creates one ResourceManager and reads two bitmaps
 * from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Client.Pub.WinFormsUI.Docking;
using Common.Contract.Pub;
using Client.Pub.ServiceProxyFactoryLib;
using Client.Pub.WinFormsUI.Controls.CommonButtons;
using Common.DataType.Pub;
using Client.Pub.WinFormsUI.Controls;
using Client.Pub.Tools;


namespace Client.Pub.MainForm.Login
{
	/// <summary>
	/// 选择单位
	/// </summary>
	public class SelectCompany : BaseForm
    {
        private XLabel xLabel1;
        private XLabel xLabel2;
        private XLabel xLabel3;
        private XLabel xLabel4;
        private System.Windows.Forms.ComboBox cb_UserCompany;
        private XButton bt_Enter;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Main window whose login caption is rewritten on every selection change.
        /// </summary>
        IMainForm frmMain;
        public SelectCompany(IMainForm fm)
        {
            InitializeComponent();
            this.frmMain = fm;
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
            this.xLabel1 = new XLabel();
            this.xLabel2 = new XLabel();
            this.xLabel3 = new XLabel();
            this.xLabel4 = new XLabel();
            this.cb_UserCompany = new System.Windows.Forms.ComboBox();
            this.bt_Enter = new XButton();
            this.SuspendLayout();
            // 
            // xLabel1
            // 
            this.xLabel1.AutoSize = true;
            this.xLabel1.Location = new System.Drawing.Point(25, 22);
            this.xLabel1.Name = "xLabel1";
            this.xLabel1.Size = new System.Drawing.Size(41, 12);
            this.xLabel1.TabIndex = 0;
            this.xLabel1.Text = "说明：";
            // 
            // xLabel2
            // 
            this.xLabel2.AutoSize = true;
            this.xLabel2.Location = new System.Drawing.Point(25, 42);
            this.xLabel2.Name = "xLabel2";
            this.xLabel2.Size = new System.Drawing.Size(467, 12);
            this.xLabel2.TabIndex = 1;
            this.xLabel2.Text = "系统检测到您的账号设置了第二登录单位， 请在下方选择您登录系统后要使用的单位。";
            // 
            // xLabel3
            // 
            this.xLabel3.AutoSize = true;
            this.xLabel3.Location = new System.Drawing.Point(25, 62);
            this.xLabel3.Name = "xLabel3";
            this.xLabel3.Size = new System.Drawing.Size(431, 12);
            this.xLabel3.TabIndex = 2;
            this.xLabel3.Text = "由于系统内的所有操作都是基于单位进行， 您选择单位后所有的操作动作和数据";
            // 
            // xLabel4
            // 
            this.xLabel4.AutoSize = true;
            this.xLabel4.Location = new System.Drawing.Point(25, 82);
            this.xLabel4.Name = "xLabel4";
            this.xLabel4.Size = new System.Drawing.Size(125, 12);
            this.xLabel4.TabIndex = 3;
            this.xLabel4.Text = "将被记录到此单位下。";
            // 
            // cb_UserCompany
            // 
            this.cb_UserCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_UserCompany.DropDownWidth = 200;
            this.cb_UserCompany.Font = new System.Drawing.Font("SimSun", 15F);
            this.cb_UserCompany.FormattingEnabled = true;
            this.cb_UserCompany.Location = new System.Drawing.Point(65, 154);
            this.cb_UserCompany.Name = "cb_UserCompany";
            this.cb_UserCompany.Size = new System.Drawing.Size(256, 28);
            this.cb_UserCompany.TabIndex = 6;
            this.cb_UserCompany.SelectedIndexChanged += new System.EventHandler(this.cb_UserCompany_SelectedIndexChanged);
            // 
            // bt_Enter
            // 
            this.bt_Enter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Enter.Location = new System.Drawing.Point(327, 154);
            this.bt_Enter.Name = "bt_Enter";
            this.bt_Enter.Size = new System.Drawing.Size(115, 28);
            this.bt_Enter.TabIndex = 7;
            this.bt_Enter.Text = "进入系统";
            this.bt_Enter.UseVisualStyleBackColor = true;
            this.bt_Enter.Click += new System.EventHandler(this.bt_Enter_Click);
            // 
            // SelectCompany
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(507, 263);
            this.ControlBox = false;
            this.Controls.Add(this.bt_Enter);
            this.Controls.Add(this.cb_UserCompany);
            this.Controls.Add(this.xLabel4);
            this.Controls.Add(this.xLabel3);
            this.Controls.Add(this.xLabel2);
            this.Controls.Add(this.xLabel1);
            this.Name = "SelectCompany";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择登录单位";
            this.Load += new System.EventHandler(this.SelectCompany_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SelectCompany_Load(object sender, EventArgs e)
        {
            this.bt_Enter.Image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "sys", "arrow_down.gif"));
            Client.Pub.Tools.CompanyXML cxml = new CompanyXML();
            Common.DataType.Pub.Company_DataContract_Object mco = cxml.GetCompanyObjectFromID(DockContent.userinfo.FirstCompanyID);
            // Each entry is code, underscore, name, then a padding string, then the company ID.
            // The change handler splits entries at the first space and the first underscore.
            this.cb_UserCompany.Items.Add(mco.Code.Trim() + "_" + mco.Name.Trim() + ClientTools.GetString(50, " ") + DockContent.userinfo.FirstCompanyID.ToString().Trim());
            mco = cxml.GetCompanyObjectFromID(DockContent.userinfo.SecondCompanyID);
            // Blanks a missing code or name for the second company so the Trim calls below do not
            // run on null.
            if (mco.Code == null) mco.Code = "";
            if (mco.Name == null) mco.Name = "";
            this.cb_UserCompany.Items.Add(mco.Code.Trim() + "_" + mco.Name.Trim() + ClientTools.GetString(50, " ") + DockContent.userinfo.SecondCompanyID.ToString().Trim());
            // Moving from no selection to index 0 raises SelectedIndexChanged, so the first
            // company is applied even if the user never touches the list.
            this.cb_UserCompany.SelectedIndex = 0;
        }
        private void cb_UserCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            string rootname = this.cb_UserCompany.Text;
            // A space inside the code or name moves the split point and breaks the ID parse.
            // Example: A01_Sales followed by padding and 17 gives ID 17, code A01 and name Sales.
            // An underscore inside the name stays part of the name, since only the first
            // underscore splits.
            int ID = Convert.ToInt32(rootname.Substring(rootname.IndexOf(" ")).Trim());
            rootname = rootname.Substring(0, rootname.IndexOf(" ")).Trim();
            string code = rootname.Substring(0, rootname.IndexOf("_")).Trim();
            rootname = rootname.Substring(rootname.IndexOf("_") + 1).Trim();
            string name = rootname.Trim();
            this.frmMain.SetLoginInfo("(" + Client.Pub.WinFormsUI.Docking.DockContent.userinfo.EmployeeCode + ")" + Client.Pub.WinFormsUI.Docking.DockContent.userinfo.EmployeeName, "(" + code + ")" + name);
            // FirstCompanyID is overwritten with the chosen ID as well, so picking the second
            // company makes it the first company from then on.
            Client.Pub.WinFormsUI.Docking.DockContent.userinfo.CompanyID = Client.Pub.WinFormsUI.Docking.DockContent.userinfo.FirstCompanyID = ID;
            Client.Pub.WinFormsUI.Docking.DockContent.userinfo.CompanyCode = code;
            Client.Pub.WinFormsUI.Docking.DockContent.userinfo.CompanyName = name;
        }

        private void bt_Enter_Click(object sender, EventArgs e)
        {
            // The selection is already stored by the change handler. With the control box hidden,
            // this button is the form's usual way out.
            this.Close();
        }
     }

	/// <summary>
	/// 手机短信验证
	/// </summary>
   
    public class MobileCode : BaseForm
    {
        private Button_Comfirm button_Comfirm1;
        private XTextBox_Integer tb1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public MobileCode()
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
            this.button_Comfirm1 = new Button_Comfirm();
            this.tb1 = new XTextBox_Integer();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Comfirm1
            // 
            this.button_Comfirm1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Comfirm1.ImageIndex = 0;
            this.button_Comfirm1.Location = new System.Drawing.Point(337, 178);
            this.button_Comfirm1.MaximumSize = new System.Drawing.Size(107, 57);
            this.button_Comfirm1.MinimumSize = new System.Drawing.Size(107, 57);
            this.button_Comfirm1.Name = "button_Comfirm1";
            this.button_Comfirm1.Size = new System.Drawing.Size(107, 57);
            this.button_Comfirm1.TabIndex = 4;
            this.button_Comfirm1.Text = "确认(&C)";
            this.button_Comfirm1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Comfirm1.UseVisualStyleBackColor = true;
            this.button_Comfirm1.Click += new System.EventHandler(this.button_Comfirm1_Click);
            // 
            // tb1
            // 
            this.tb1.AllowNegative = true;
            this.tb1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tb1.DigitsInGroup = 0;
            this.tb1.Flags = 0;
            this.tb1.Font = new System.Drawing.Font("SimSun", 40F);
            this.tb1.Location = new System.Drawing.Point(101, 43);
            this.tb1.MaxDecimalPlaces = 0;
            this.tb1.MaxLength = 4;
            this.tb1.MaxWholeDigits = 9;
            this.tb1.Name = "tb1";
            this.tb1.Prefix = "";
            this.tb1.RangeMax = 2147483647D;
            this.tb1.RangeMin = -2147483648D;
            this.tb1.Size = new System.Drawing.Size(255, 68);
            this.tb1.TabIndex = 0;
            this.tb1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(43, 200);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(77, 12);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "重新发送短信";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 157);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 2);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "提示：短信验证码生成后将在两分钟后失效，请及时输入；";
            // 
            // MobileCode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(456, 247);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.tb1);
            this.Controls.Add(this.button_Comfirm1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请输入短信验证码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_Comfirm1_Click(object sender, EventArgs e)
        {
            // An empty box does nothing. The box takes at most four characters.
            if (this.tb1.Text.Trim() == "") return;

            StateBar stateBar = new StateBar();
            stateBar.Show("正在查询中...");

            // A new service proxy is built from the service name on each click.
            IDigitalCertificates dcsrv = SPF.Create<IDigitalCertificates>("Pub.DigitalCertificates_SRV");
            bool yn = false;
            try
            {
                // The server compares the entered code with the one issued for this employee code.
                // A thrown error shows its message and leaves the form open.
                yn = dcsrv.ComparisonMobileCode(DockContent.userinfo.EmployeeCode.Trim(),this.tb1.Text.Trim());
                stateBar.Close();
            }
            catch (Exception ex)
            {
                stateBar.Close();
                this.linkLabel1.Enabled = true;
                MessageBox.Show("验证失败！\n\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (yn)
            {
                // On a form shown with ShowDialog, setting DialogResult closes it and reports
                // success to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else 
            {
                // A wrong code shows no message, leaves the form open and keeps the resend link
                // enabled for another try.
                this.linkLabel1.Enabled = true;
            }

        }

        /// <summary>
        /// Asks the server to send a new code for the current employee. Any failure closes the
        /// status bar and shows the error.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StateBar stateBar = new StateBar();
            stateBar.Show("正在查询中...");

            IDigitalCertificates dcsrv = SPF.Create<IDigitalCertificates>("Pub.DigitalCertificates_SRV");
            try
            {
                dcsrv.BuildMobileCode(DockContent.userinfo.EmployeeCode.Trim());
                stateBar.Close();
            }
            catch (Exception ex)
            {
                stateBar.Close();
                MessageBox.Show("发送失败！\n\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when BuildMobileCode returned without throwing.
            stateBar.Close();
            MessageBox.Show("短信码已发送，请注意查收!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

    }

}


namespace Client.Pub.MainForm.Login.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused by every later lookup.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp
                         = new global::System.Resources.ResourceManager("Client.Pub.MainForm.Login.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap adv
        {
            get
            {
                // A null resourceCulture makes the lookup use the current UI culture. A missing
                // resource comes back as null after the cast.
                object obj = ResourceManager.GetObject("adv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap login
        {
            get
            {
                object obj = ResourceManager.GetObject("login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
