/*
 * Chooses the server address the client connects to. It prefers an address saved in IP.xml beside
 * the executable, and otherwise falls back between the IP1 and IP2 app settings. getIP loads the
 * saved value and probes it with IsExist, which requests newfiles.xml over HTTP from that host;
 * when the probe fails it switches to the other configured address. setValue stores a new address
 * in the same file. The chosen address and the XML wrapper live in static fields shared by every
 * call.
 */
using System;
using System.Configuration;

using System.IO;
using System.Windows.Forms;
using Client.Pub.Tools;

namespace Client.Pub.MainForm.Login
{
    /// <summary>
    /// 服务器地址检测及切换
    /// </summary>
    
    public class IP1
    {
        static string ipPath = Application.StartupPath + "\\IP.xml";

        /// <summary>
        /// Not cleared between calls. If IP.xml is missing or holds 123, getIP starts from the
        /// address the previous call returned.
        /// </summary>
        static string ipAdd = "";

        static XmlLib xmlM = null;

        /// <summary>
        /// 获取该IP
        /// </summary>
        public static string getIP()
        {
            if (File.Exists(ipPath)==true) 
            {
                 xmlM = new XmlLib(ipPath);
                // Only the first Value node is read. A value equal to the literal 123 is ignored,
                // as if nothing were saved.
                if (xmlM.GetNode("Value")[0].Trim() != "123")
                {
                    ipAdd = xmlM.GetNode("Value")[0].Trim();
                }               
            }
            if (ipAdd != "")
            {
                // The switched-to address is returned without a probe. If the saved address equals
                // IP1 and fails, IP2 is returned; a failing saved address matching neither setting
                // yields IP1.
                if (!IsExist(ipAdd))
                {
                    if (ConfigurationManager.AppSettings["IP1"].Trim() == ipAdd)
                    {
                        ipAdd = ConfigurationManager.AppSettings["IP2"].Trim();
                    }
                    else
                    {
                        ipAdd = ConfigurationManager.AppSettings["IP1"].Trim();
                    }
                }
            }
            else
            {
                // With nothing saved, IP1 is probed first and IP2 is returned unprobed when IP1
                // fails.
                ipAdd = ConfigurationManager.AppSettings["IP1"].Trim();
                if (!IsExist(ipAdd))
                {
                    ipAdd = ConfigurationManager.AppSettings["IP2"].Trim();
                }
            }
            return ipAdd;
        }

        /// <summary>
        /// 设置IP
        /// </summary>
        /// <param name="ipAdress"></param>
        public static void setValue(string ipAdress)
        {
            // Without IP.xml nothing is written, and the cached ipAdd is not changed in either
            // case.
            if (File.Exists(ipPath) == true)
            {
                
                 xmlM = new XmlLib(ipPath);
                 xmlM.SetNode("Value", ipAdress);
            }
        }

        /// <summary>
        /// 判断ip是否存在
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public static bool IsExist(string fileUrl)
        {
            // The address sits between the http scheme and the newfiles.xml path, so it may carry
            // a port but not its own scheme.
            fileUrl = "http://" + fileUrl + "//newfiles.xml";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(fileUrl);
                // Any exception returns false. An unknown length of -1 counts as reachable, and a
                // length of 0 does not. The response is closed so its connection is freed for the
                // next check.
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)req.GetResponse())
                {
                    if (response.ContentLength != 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        } 


    }



}
