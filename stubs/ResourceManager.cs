// Stand-in for the host program's resource manager (Motorola.CommonTool.ResourceManager).
// It serves the strings of every "*.strings.xml" file beside the program, by key and radio
// language id: <strings><language id="0"><string key="...">text</string></language></strings>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Motorola.CommonTool.ResourceManager
{
    public interface IResourceService
    {
        /// <summary>
        /// The string of the key in the language, or null where there is none.
        /// </summary>
        string GetString(string key, int language);
    }

    public static class ResourceServiceSingleton
    {
        private static IResourceService instance;

        public static IResourceService LanguageResource()
        {
            if (null == instance)
            {
                instance = new XmlResourceService(AppContext.BaseDirectory);
            }
            return instance;
        }
    }

    internal class XmlResourceService : IResourceService
    {
        // "language id/key" -> string.
        private Dictionary<string, string> strings = new Dictionary<string, string>();

        public XmlResourceService(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.strings.xml"))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                foreach (XmlElement str in xml.SelectNodes("/strings/language/string"))
                {
                    strings[((XmlElement)str.ParentNode).GetAttribute("id") + "/" + str.GetAttribute("key")] = str.InnerText;
                }
            }
        }

        public string GetString(string key, int language)
        {
            string value;
            strings.TryGetValue(language + "/" + key, out value);
            return value;
        }
    }
}
