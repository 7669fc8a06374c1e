// Stand-in for the host program's codeplug document (Motorola.CommonTool.DL.Service).
// It loads a codeplug from an XML file whose root element is "root", with the radio's model,
// version and language id as its attributes. Each field or set is the element that a path names
// (found with XPath), a field's value is its element's text, a record set's child elements are
// its records, and a list field keeps its selected index in the attribute "index" and its
// choices as child elements. What is set through the interfaces changes the loaded document.
using System.Xml;
using Motorola.CommonTool.DL.Interface;

namespace Motorola.CommonTool.DL.Service
{
    public class DLDocument : IDLDocument
    {
        private XmlDocument xml = new XmlDocument();

        public DLDocument(string path)
        {
            xml.Load(path);
        }

        public INoneRecSet Root
        {
            get { return new XmlItem(xml.DocumentElement); }
        }

        public RadioInfor RadioInfor
        {
            get
            {
                RadioInfor info = new RadioInfor();
                info.Model = xml.DocumentElement.GetAttribute("model");
                info.Version = xml.DocumentElement.GetAttribute("version");
                return info;
            }
        }

        public int Language
        {
            get { return int.Parse(xml.DocumentElement.GetAttribute("language")); }
        }
    }

    /// <summary>
    /// One element of the codeplug, read as whichever field or set the caller takes it for.
    /// </summary>
    internal class XmlItem : IRecord, IRecSet, IRangeField, IStrField, IScanListField, IBoolField, IListField
    {
        private XmlElement element;

        public XmlItem(XmlElement element)
        {
            this.element = element;
        }

        public IField GetField(string path)
        {
            XmlElement found = element.SelectSingleNode(path) as XmlElement;
            return null == found ? null : new XmlItem(found);
        }

        public object GetSet(string path)
        {
            return GetField(path);
        }

        public IRecord this[int index]
        {
            get { return new XmlItem((XmlElement)element.SelectNodes("*")[index]); }
        }

        public IField this[int index, string path]
        {
            get { return this[index].GetField(path); }
        }

        public string StrValue
        {
            get { return element.InnerText; }
        }

        long IRangeField.Value
        {
            get { return long.Parse(element.InnerText); }
        }

        string IStrField.Value
        {
            get { return element.InnerText; }
            set { element.InnerText = value; }
        }

        string IScanListField.Value
        {
            get { return element.InnerText; }
            set { element.InnerText = value; }
        }

        bool IBoolField.Value
        {
            get { return XmlConvert.ToBoolean(element.InnerText); }
        }

        public int AbsIndex
        {
            get { return int.Parse(element.GetAttribute("index")); }
            set { element.SetAttribute("index", value.ToString()); }
        }

        // Selects the choice with this text; -1 (no selection) where there is none.
        public string SelChoice
        {
            set
            {
                XmlNodeList choices = element.SelectNodes("*");
                AbsIndex = -1;
                for (int i = 0; i < choices.Count; i++)
                {
                    if (choices[i].InnerText == value)
                    {
                        AbsIndex = i;
                        break;
                    }
                }
            }
        }
    }
}
