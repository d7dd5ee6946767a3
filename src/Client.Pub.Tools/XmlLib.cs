/*
 * Loads an XML file once in the constructor, then reads element texts by tag name or rewrites the
 * first matching element and saves the whole document back to the same path.
 */
using System.Xml;

namespace Client.Pub.Tools
{
    /// <summary>
    /// XML文件读写
    /// </summary>
    public class XmlLib
    {
        string path;
        XmlDocument doc = new XmlDocument();

        public XmlLib(string path)
        {
            this.path = path;
            // Loading happens immediately, so a missing or malformed file throws from the
            // constructor.
            doc.Load(path);
        }

        /// <summary>
        /// 按顺序获取所有该名称节点的内容
        /// </summary>
        public string[] GetNode(string name)
        {
            // Matches elements at any depth, in document order; a name with no element gives an
            // empty array.
            XmlNodeList nodes = doc.GetElementsByTagName(name);
            string[] values = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                values[i] = nodes[i].InnerText;
            }
            return values;
        }

        /// <summary>
        /// 设置第一个该名称节点的内容并保存文件
        /// </summary>
        public void SetNode(string name, string value)
        {
            // With no element of that name, the indexer yields null and this line fails before
            // anything is saved.
            doc.GetElementsByTagName(name)[0].InnerText = value;
            doc.Save(path);
        }
    }
}
