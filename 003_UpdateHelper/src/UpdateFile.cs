/*
 * Holds one update entry as four read-only strings: file name, version, priority label and update
 * date. One constructor reads them from the Name, Ver, Cap and UpdateTime attributes of an XML
 * node, and the other takes the values directly.
 */
using System;
using System.Xml;

namespace UpdateHelper
{
    class UpdateFile
    {
        private string name;

        public string Name
        {
            get { return name; }
        }
        private string version;

        public string Version
        {
            get { return version; }
        }
        private string cap;

        public string Cap
        {
            get { return cap; }
        }
        private string updatetime;

        public string Updatetime
        {
            get { return updatetime; }
        }
        /// <summary>
        /// 通过节点初始化
        /// </summary>
        /// <param name="node"></param>
        public UpdateFile(XmlNode node)
        {
            // If an attribute is absent, the indexer returns null and reading Value throws.
            name = node.Attributes["Name"].Value;
            version = node.Attributes["Ver"].Value;
            cap = node.Attributes["Cap"].Value;
            updatetime = node.Attributes["UpdateTime"].Value;
        }
        /// <summary>
        /// 直接初始化
        /// </summary>
        public UpdateFile(string _name,string _version,string _cap,string _updatetime)
        {
            // Values are stored as given, so a null version passed in stays null.
            name = _name;
            version = _version;
            cap = _cap;
            updatetime = _updatetime;
        }
    }
}
