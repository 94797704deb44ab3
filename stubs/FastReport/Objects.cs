// Plain stand-in for the FastReport .NET report engine: the report objects read from a .frx file.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// An object of the report; FindObject searches everything below it.
    /// </summary>
    public class Base
    {
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public List<Base> ChildObjects { get; } = new List<Base>();

        public Base FindObject(string name)
        {
            foreach (Base child in ChildObjects)
            {
                if (child.Name == name)
                {
                    return child;
                }
                Base found = child.FindObject(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal static Base FromXml(XmlElement element)
        {
            Base obj;
            switch (element.Name)
            {
                case "ReportPage": obj = new ReportPage(); break;
                case "DataBand": obj = new DataBand { DataSourceName = element.GetAttribute("DataSource") }; break;
                case "ReportTitleBand":
                case "PageHeaderBand":
                case "ReportSummaryBand":
                case "PageFooterBand": obj = new BandBase(); break;
                case "TextObject": obj = new TextObject { Text = element.GetAttribute("Text") }; break;
                // Any other element, such as a picture or line object, is dropped with everything
                // inside it in this stub, unlike FastReport, which loads all its object types.
                default: return null;
            }
            obj.Name = element.GetAttribute("Name");
            obj.Left = Number(element, "Left");
            obj.Top = Number(element, "Top");
            obj.Width = Number(element, "Width");
            obj.Height = Number(element, "Height");
            foreach (XmlNode node in element.ChildNodes)
            {
                Base child = node is XmlElement ? FromXml((XmlElement)node) : null;
                if (child != null)
                {
                    obj.ChildObjects.Add(child);
                }
            }
            return obj;
        }

        static float Number(XmlElement element, string attribute)
        {
            string value = element.GetAttribute(attribute);
            return value == "" ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public class ReportPage : Base
    {
    }

    public class BandBase : Base
    {
    }

    /// <summary>
    /// A band printed once per row of its data source.
    /// </summary>
    public class DataBand : BandBase
    {
        public DataSourceBase DataSource { get; set; }

        internal string DataSourceName { get; set; }
    }

    public class TextObject : Base
    {
        public string Text { get; set; }
    }

    public class PrintSettings
    {
        /// <summary>
        /// False by default in this stub, unlike FastReport, where the print dialog shows unless
        /// this is set to false.
        /// </summary>
        public bool ShowDialog { get; set; }
    }
}
