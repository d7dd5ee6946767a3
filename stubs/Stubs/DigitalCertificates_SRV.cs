// Stand-in for the certificate server and its SMS gateway: codes are kept in this process, and
// "texting" one writes the employee and the code to standard output.
using System;
using System.Collections.Generic;
using Common.Contract.Pub;

namespace Pub
{
    public class DigitalCertificates_SRV : IDigitalCertificates
    {
        static readonly Dictionary<string, KeyValuePair<string, DateTime>> codes = new Dictionary<string, KeyValuePair<string, DateTime>>();
        static readonly Random random = new Random();

        /// <summary>
        /// 生成4位短信验证码并发送
        /// </summary>
        public void BuildMobileCode(string employeeCode)
        {
            string code = random.Next(10000).ToString("D4");
            codes[employeeCode] = new KeyValuePair<string, DateTime>(code, DateTime.UtcNow);
            Console.WriteLine(employeeCode + " " + code);
        }

        /// <summary>
        /// 只有该员工最新的验证码在生成后两分钟内有效
        /// </summary>
        public bool ComparisonMobileCode(string employeeCode, string code)
        {
            KeyValuePair<string, DateTime> kept;
            return codes.TryGetValue(employeeCode, out kept) && kept.Key == code && DateTime.UtcNow - kept.Value <= TimeSpan.FromMinutes(2);
        }
    }
}
