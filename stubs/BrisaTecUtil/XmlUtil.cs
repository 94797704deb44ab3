// Working replacement of the host program's shared library: reads the printer settings files.
using System;
using System.IO;
using System.Xml.Serialization;

namespace BrisaTecUtil.Print
{
    public class XmlUtil
    {
        /// <summary>
        /// The file's text.
        /// </summary>
        public static string Read(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Turns the XML text into an object of the given type.
        /// </summary>
        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
