/*
 * Looks up a company's code and name by ID in Company.xml beside the executable, reloading the
 * file on every call.
 */
using System.Windows.Forms;
using Common.DataType.Pub;

namespace Client.Pub.Tools
{
    /// <summary>
    /// 单位缓存（Company.xml）
    /// </summary>
    public class CompanyXML
    {
        /// <summary>
        /// 按ID获取单位，找不到时Code和Name为null
        /// </summary>
        public Company_DataContract_Object GetCompanyObjectFromID(int id)
        {
            XmlLib xml = new XmlLib(Application.StartupPath + "\\Company.xml");
            // ID, Code and Name are read as separate lists and paired by position, so the nth ID
            // belongs to the nth Code and Name.
            string[] ids = xml.GetNode("ID");
            Company_DataContract_Object co = new Company_DataContract_Object();
            for (int i = 0; i < ids.Length; i++)
            {
                // Only the ID text is trimmed; if the ID occurs more than once, the last match
                // overwrites the earlier ones.
                if (ids[i].Trim() == id.ToString())
                {
                    co.Code = xml.GetNode("Code")[i];
                    co.Name = xml.GetNode("Name")[i];
                }
            }
            return co;
        }
    }
}
