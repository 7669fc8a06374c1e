// Stand-in for the host program's model table (Motorola.CommonTool.CPService).
// It finds a radio's model and version in CpModels.xml beside the program:
// <models><model name="..." version="..." clone="..."/></models>.
using System;
using System.IO;
using System.Xml;

namespace Motorola.CommonTool.CPService
{
    public class CpModel
    {
        // The clone string, e.g. "20^0".
        public string Clone;
    }

    public static class CPServiceFactory
    {
        public static readonly CpModelInfor CpModelInfor = new CpModelInfor(Path.Combine(AppContext.BaseDirectory, "CpModels.xml"));
    }

    public class CpModelInfor
    {
        private XmlDocument table = new XmlDocument();

        public CpModelInfor(string file)
        {
            table.Load(file);
        }

        /// <summary>
        /// The model entry of the model and version, or null where the table has none.
        /// </summary>
        public CpModel GetCpModel(string model, string version)
        {
            foreach (XmlElement row in table.SelectNodes("/models/model"))
            {
                if (row.GetAttribute("name") == model && row.GetAttribute("version") == version)
                {
                    CpModel found = new CpModel();
                    found.Clone = row.GetAttribute("clone");
                    return found;
                }
            }
            return null;
        }
    }
}
