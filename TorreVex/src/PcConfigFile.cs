using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MjLib;

namespace TorreVex
{
    /// <summary>
    /// PC별 환경설정(GVar.ConfigPC): 프로그램 폴더의 설정 파일(XML)에 둔다. ID는 이 PC의 이름이다.
    /// &lt;config&gt;&lt;item key="..." value="..."/&gt;...&lt;/config&gt;
    /// </summary>
    public class PcConfigFile : IConfigManager
    {
        private string m_id;
        private string m_filePath;
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public PcConfigFile(string _id, string _filePath)
        {
            m_id = _id;
            m_filePath = _filePath;

            if (!File.Exists(m_filePath)) return;

            foreach (XElement item in XDocument.Load(m_filePath).Root.Elements("item"))
                m_values[(string)item.Attribute("key")] = (string)item.Attribute("value") ?? string.Empty;
        }

        public string GetID()
        {
            return m_id;
        }

        public string GetValue(string key, string def)
        {
            string value;
            return m_values.TryGetValue(key, out value) ? value : def;
        }

        public void SetValue(string key, string value)
        {
            m_values[key] = value ?? string.Empty;
            Save();
        }

        public void DeleteKey(string key)
        {
            if (m_values.Remove(key)) Save();
        }

        private void Save()
        {
            XElement root = new XElement("config",
                m_values.Select(kv => new XElement("item", new XAttribute("key", kv.Key), new XAttribute("value", kv.Value))));
            new XDocument(root).Save(m_filePath);
        }
    }
}
