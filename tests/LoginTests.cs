/*
 * Exercises the login pieces: update-server address choice, clock setting, company choice, the SMS
 * code dialog and its digit box, and the fingerprint and MAC view. The tests share static state,
 * namely DockContent.userinfo and the code store behind IDigitalCertificates, as well as files
 * under the startup folder. Each test therefore puts its own user or file in place before opening
 * a form and restores or deletes files in finally blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Client.Pub.MainForm.Login;
using Client.Pub.ServiceProxyFactoryLib;
using Client.Pub.Tools;
using Client.Pub.WinFormsUI.Controls;
using Client.Pub.WinFormsUI.Docking;
using Common.Contract.Pub;
using Common.DataType.Pub;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace Tests
{
    public class IP1Tests
    {
        /// <summary>
        /// An update server of the test's own, answering newfiles.xml on the given addresses.
        /// </summary>
        static HttpListener Serve(params string[] addresses)
        {
            HttpListener listener = new HttpListener();
            foreach (string address in addresses) listener.Prefixes.Add("http://" + address + "/");
            listener.Start();
            // The loop has no exit of its own and answers every request with the same empty file
            // list.
            Task.Run(() =>
            {
                byte[] body = Encoding.UTF8.GetBytes("<files></files>");
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    // The length is set before writing because the headers go out with the first
                    // write.
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void GetIP_KeepsReachableAddress_SwapsUnreachableOne()
        {
            // The file is overwritten here and again in finally, so the run leaves the same
            // content behind.
            string ipXml = Path.Combine(Application.StartupPath, "IP.xml");
            File.WriteAllText(ipXml, "<IP><Value>123</Value></IP>");
            try
            {
                using (HttpListener listener = Serve("127.0.0.1:8765", "127.0.0.1:8767"))
                {
                    // With only ports 8765 and 8767 answering, the first lookup is expected to
                    // give 8765.
                    Assert.Equal("127.0.0.1:8765", IP1.getIP());
                    // Each check must release its connection, or later checks wait for one.
                    for (int i = 0; i < 3; i++) Assert.True(IP1.IsExist("127.0.0.1:8765"));
                    // A reachable address set by hand is expected to be kept as it is.
                    IP1.setValue("127.0.0.1:8767");
                    Assert.Equal("127.0.0.1:8767", IP1.getIP());
                    // No listener is on 8766, so getIP is expected to replace it with the
                    // reachable 8765.
                    IP1.setValue("127.0.0.1:8766");
                    Assert.Equal("127.0.0.1:8765", IP1.getIP());
                }
                // Once the listener is disposed nothing answers, and getIP is then expected to
                // return 8766, which IsExist reports as unreachable.
                IP1.setValue("127.0.0.1:8765");
                Assert.Equal("127.0.0.1:8766", IP1.getIP());
                Assert.False(IP1.IsExist("127.0.0.1:8766"));
            }
            finally
            {
                File.WriteAllText(ipXml, "<IP><Value>123</Value></IP>");
            }
        }
    }

    public class ClockTests
    {
        /// <summary>
        /// Sets the clock through Modify and reads it straight back with GetSystemTime, returning
        /// year, month, day, day of week, hour, minute and second.
        /// </summary>
        static ushort[] Converted(DateTime? beijingTime)
        {
            ModifyWindowsTime.Modify(beijingTime);
            SystemTime st = new SystemTime();
            Win32.GetSystemTime(ref st);
            return new ushort[] { st.wYear, st.wMonth, st.wDay, st.wDayOfWeek, st.wHour, st.wMinute, st.wSecond };
        }

        [Fact]
        public void Modify_SetsUtc_StepsBackAcrossMonthEnd()
        {
            // The expected time is eight hours behind the given one: 05:30:15 on day 1 steps back
            // across the month end to 21:30:15 on day 28 of a non-leap February, with day of week
            // 6 (Saturday).
            Assert.Equal(new ushort[] { 2026, 2, 28, 6, 21, 30, 15 }, Converted(new DateTime(2026, 3, 1, 5, 30, 15)));
            // 10:00 becomes 02:00 on the same day, with day of week 1 (Monday).
            Assert.Equal(new ushort[] { 2026, 3, 2, 1, 2, 0, 0 }, Converted(new DateTime(2026, 3, 2, 10, 0, 0)));
            // A null time must be accepted without throwing; its effect is not checked.
            Converted(null);
        }
    }

    public class SelectCompanyTests
    {
        /// <summary>
        /// Records what SelectCompany passes to SetLoginInfo instead of putting it in a title.
        /// </summary>
        class MainWindow : IMainForm
        {
            public string User, Company;

            public void SetLoginInfo(string user, string company)
            {
                User = user;
                Company = company;
            }
        }

        /// <summary>
        /// Replaces the shared user before building the form, so each test starts from first
        /// company 17 and the given second company; Show runs the form's Load.
        /// </summary>
        static ComboBox Open(int secondCompanyID, MainWindow main, out SelectCompany form)
        {
            DockContent.userinfo = new UserInfo_DataContract_Object { EmployeeCode = "E001", EmployeeName = "张三", FirstCompanyID = 17, SecondCompanyID = secondCompanyID };
            form = new SelectCompany(main);
            form.Show();
            return (ComboBox)form.Controls["cb_UserCompany"];
        }

        [Fact]
        public void Load_AppliesFirstCompany_ChoiceAppliesSecond_EnterCloses()
        {
            MainWindow main = new MainWindow();
            ComboBox list = Open(18, main, out SelectCompany form);
            Assert.Equal(2, list.Items.Count);
            // Load alone is expected to apply the first company and report names as (code)name.
            Assert.Equal("(E001)张三", main.User);
            Assert.Equal("(A01)总公司", main.Company);
            UserInfo_DataContract_Object user = DockContent.userinfo;
            Assert.Equal(new object[] { 17, "A01", "总公司" }, new object[] { user.CompanyID, user.CompanyCode, user.CompanyName });

            // Picking the second entry is expected to make company 18 current, overwriting
            // FirstCompanyID as well as CompanyID, code and name.
            list.SelectedIndex = 1;
            Assert.Equal(new object[] { 18, 18, "B02", "分公司" }, new object[] { user.CompanyID, user.FirstCompanyID, user.CompanyCode, user.CompanyName });
            Assert.Equal("(B02)分公司", main.Company);

            ((Button)form.Controls["bt_Enter"]).PerformClick();
            // Closing a form shown modelessly disposes it, which is how the click is seen to close
            // it.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void UnknownSecondCompany_GivesEmptyCodeAndName()
        {
            // Second company 99 matches no entry; the ID is still expected to be taken, with empty
            // code and name rather than null.
            ComboBox list = Open(99, new MainWindow(), out SelectCompany form);
            list.SelectedIndex = 1;
            form.Close();
            UserInfo_DataContract_Object user = DockContent.userinfo;
            Assert.Equal(new object[] { 99, "", "" }, new object[] { user.CompanyID, user.CompanyCode, user.CompanyName });
        }
    }

    public class MobileCodeTests
    {
        /// <summary>
        /// Subclasses only to reach the protected OnKeyPress; a key counts as taken when Handled
        /// stays false.
        /// </summary>
        class Probe : XTextBox_Integer
        {
            public bool Takes(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        [Fact]
        public void Confirm_AcceptsOnlyTheCodeTexted()
        {
            DockContent.userinfo = new UserInfo_DataContract_Object { EmployeeCode = "E001" };
            MobileCode form = new MobileCode();
            form.Show();
            Button confirm = (Button)form.Controls["button_Comfirm1"];
            Control resend = form.Controls["linkLabel1"];
            // Disabled by hand so the next assertion shows that confirming an empty box does not
            // re-enable resending.
            resend.Enabled = false;
            confirm.PerformClick();
            Assert.False(resend.Enabled);

            TextWriter stdout = Console.Out;
            StringWriter sms = new StringWriter();
            Console.SetOut(sms);
            // A separate service instance shares the static code store with the form's, so this
            // call replaces the code E001 must enter. The code is read from standard output,
            // written as the employee code, a space, then four digits.
            SPF.Create<IDigitalCertificates>("Pub.DigitalCertificates_SRV").BuildMobileCode("E001");
            Console.SetOut(stdout);
            string code = sms.ToString().Trim().Split(' ')[1];

            // A wrong code one above the real one, wrapped to four digits (9999 gives 0000), must
            // leave DialogResult at None and enable resending.
            form.Controls["tb1"].Text = ((int.Parse(code) + 1) % 10000).ToString("D4");
            confirm.PerformClick();
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.True(resend.Enabled);

            form.Controls["tb1"].Text = code;
            confirm.PerformClick();
            // The texted code, entered within its two minutes, sets DialogResult to OK.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Close();
        }

        [Fact]
        public void CodeBox_TakesDigitsAndControlKeys_MinusOnlyWhenAllowed()
        {
            Probe box = new Probe();
            // '\b' is a control character, so it passes like a digit.
            Assert.True(box.Takes('7') && box.Takes('\b'));
            // Letters are refused, and so is '-' while AllowNegative keeps its default of false.
            Assert.False(box.Takes('a') || box.Takes('-'));
            box.AllowNegative = true;
            Assert.True(box.Takes('-'));
        }
    }

    public class ViewLocalCerTests
    {
        /// <summary>
        /// Shows the form so its Load fills tb1, returns that text and closes the form.
        /// </summary>
        static string Open()
        {
            ViewLocalCer form = new ViewLocalCer();
            form.Show();
            string text = form.Controls["tb1"].Text;
            form.Close();
            return text;
        }

        [Fact]
        public void Load_ShowsFingerprintAndMac_CopiesText()
        {
            string caXml = Path.Combine(Application.StartupPath, "CA.xml");
            // Without CA.xml, the fingerprint line is expected to show the prompt to log in once.
            File.Delete(caXml);
            Assert.Contains("1、指纹码：《您需要先登录一次系统才能查看到指纹码》", Open());

            // Read_CA takes the first Value element, so this file yields FP-1234.
            File.WriteAllText(caXml, "<CA><Value>FP-1234</Value></CA>");
            string text;
            try
            {
                text = Open();
            }
            finally
            {
                File.Delete(caXml);
            }
            Assert.Contains("1、指纹码：FP-1234" + Environment.NewLine, text);
            // The MAC line depends on the machine: the formatted address when CheckIsTrueMac
            // holds, otherwise the tampering message.
            Assert.Contains(ClientComputer.CheckIsTrueMac() ? "2、MAC地址：" + ClientComputer.GetMacAddress() + Environment.NewLine : "2、MAC地址：MAC地址被恶意篡改过，获取失败！", text);
            // The whole text is expected on the clipboard as well.
            Assert.Equal(text, Clipboard.GetText());
        }

        [Fact]
        public void Mac_IsFalseWhenSetByHand()
        {
            string mac = ClientComputer.GetMacAddress();
            // The address is six uppercase hex pairs joined by '-', or empty when no adapter
            // qualifies.
            Assert.Matches("^(([0-9A-F]{2}-){5}[0-9A-F]{2})?$", mac);
            // Recomputes the check from the string: true only for a non-empty address whose first
            // byte has bit 0x02 clear.
            Assert.Equal(mac != "" && (Convert.ToByte(mac.Substring(0, 2), 16) & 0x02) == 0, ClientComputer.CheckIsTrueMac());
        }
    }
}
