/*
 * Reads local machine details: the fingerprint saved in CA.xml beside the executable, and the MAC
 * address of the first network adapter that is up and not loopback. GetMacAddress and
 * CheckIsTrueMac both go through GetMacBytes, so they always look at the same adapter.
 */
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Client.Pub.Tools
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class ClientComputer
    {
        /// <summary>
        /// 读取登录时保存的指纹码（CA.xml），没有文件时为空
        /// </summary>
        public static string Read_CA()
        {
            string caPath = Application.StartupPath + "\\CA.xml";
            // A missing file gives an empty string rather than an exception.
            if (!File.Exists(caPath)) return "";
            // Only the first Value element counts, even if the file has more than one.
            return new XmlLib(caPath).GetNode("Value")[0];
        }

        /// <summary>
        /// 第一个已启用的非回环网卡的MAC地址，没有时为空
        /// </summary>
        static byte[] GetMacBytes()
        {
            // The first match in enumeration order wins, so a machine with several active adapters
            // reports whichever the system lists first.
            NetworkInterface ni = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return ni == null ? new byte[0] : ni.GetPhysicalAddress().GetAddressBytes();
        }

        /// <summary>
        /// 获取MAC地址，如 00-16-3E-12-34-56
        /// </summary>
        public static string GetMacAddress()
        {
            return string.Join("-", GetMacBytes().Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// MAC地址是否真实：没有网卡或被手工设置（本地管理位0x02）时为false
        /// </summary>
        public static bool CheckIsTrueMac()
        {
            byte[] mac = GetMacBytes();
            // Bit 0x02 of the first byte marks a locally administered address; for example,
            // 00-16-… gives true and 02-00-… gives false.
            return mac.Length > 0 && (mac[0] & 0x02) == 0;
        }
    }
}
