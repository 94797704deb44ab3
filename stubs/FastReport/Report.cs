// Plain stand-in for the FastReport .NET report engine (a renderer, not rebuilt): loads a .frx
// template, binds data to its bands, lays them out and prints them on the default printer.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    public class Report : System.IDisposable
    {
        readonly Dictionary<string, DataSourceBase> dataSources = new Dictionary<string, DataSourceBase>();

        /// <summary>
        /// The bands as laid out by Prepare, top to bottom, each with its height and its texts.
        /// </summary>
        readonly List<KeyValuePair<float, List<TextObject>>> prepared = new List<KeyValuePair<float, List<TextObject>>>();

        public List<ReportPage> Pages { get; } = new List<ReportPage>();

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        /// <summary>
        /// Reads the pages of a .frx file; data registered before stays registered.
        /// </summary>
        public void Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            Pages.Clear();
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("ReportPage"))
            {
                Pages.Add((ReportPage)Base.FromXml(element));
            }
        }

        /// <summary>
        /// Releases the report's pages, data and prepared bands, as the engine's report is a
        /// disposable component.
        /// </summary>
        public void Dispose()
        {
            Pages.Clear();
            dataSources.Clear();
            prepared.Clear();
        }

        public void RegisterData(IEnumerable data, string name)
        {
            dataSources[name] = new DataSourceBase(data);
        }

        public void RegisterData(DataTable data, string name)
        {
            dataSources[name] = new DataSourceBase(data.Rows);
        }

        public DataSourceBase GetDataSource(string alias)
        {
            DataSourceBase source;
            return dataSources.TryGetValue(alias, out source) ? source : null;
        }

        public Base FindObject(string name)
        {
            foreach (ReportPage page in Pages)
            {
                Base found = page.FindObject(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays the bands out top to bottom: text objects once, a DataBand once per row of its data
        /// source, showing that row's values in order at its text objects' places.
        /// </summary>
        public void Prepare()
        {
            prepared.Clear();
            foreach (ReportPage page in Pages)
            {
                foreach (Base band in page.ChildObjects)
                {
                    List<TextObject> texts = band.ChildObjects.FindAll(o => o is TextObject).ConvertAll(o => (TextObject)o);
                    DataBand dataBand = band as DataBand;
                    if (dataBand == null)
                    {
                        prepared.Add(new KeyValuePair<float, List<TextObject>>(band.Height, texts));
                        continue;
                    }
                    DataSourceBase source = dataBand.DataSource ?? GetDataSource(dataBand.DataSourceName);
                    if (source == null)
                    {
                        continue;
                    }
                    foreach (List<string> values in source.Rows())
                    {
                        List<TextObject> cells = new List<TextObject>();
                        float left = 0;
                        for (int i = 0; i < values.Count; i++)
                        {
                            TextObject place = i < texts.Count ? texts[i] : null;
                            left = place != null ? place.Left : left;
                            cells.Add(new TextObject { Left = left, Top = place != null ? place.Top : 0, Text = values[i] });
                            left += place != null ? place.Width : 60;
                        }
                        prepared.Add(new KeyValuePair<float, List<TextObject>>(band.Height, cells));
                    }
                }
            }
        }

        /// <summary>
        /// Prints the prepared bands on the default printer, a new page when one is full; with
        /// ShowDialog the print dialog comes first, and Cancel prints nothing.
        /// </summary>
        public void Print()
        {
            PrintDocument document = new PrintDocument();
            if (PrintSettings.ShowDialog)
            {
                PrintDialog dialog = new PrintDialog();
                dialog.Document = document;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            // Template units are pixels at 96 dpi; the page counts hundredths of an inch, and
            // points under Mono. The font is 9 pt, given in page units.
            float perInch = System.Type.GetType("Mono.Runtime") != null ? 72f : 100f;
            float scale = perInch / 96f;
            int next = 0;
            Font font = new Font(FontFamily.GenericSansSerif, 9f * perInch / 72f, GraphicsUnit.World);
            document.PrintController = new StandardPrintController();
            // The templates' own margins, 10 mm.
            document.DefaultPageSettings.Margins = new Margins(39, 39, 39, 39);
            document.PrintPage += (sender, e) =>
            {
                RectangleF bounds = e.MarginBounds;
                float left = bounds.Left * perInch / 100f;
                float top = bounds.Top * perInch / 100f;
                float bottom = bounds.Bottom * perInch / 100f;
                for (float y = top; next < prepared.Count; next++)
                {
                    float height = prepared[next].Key * scale;
                    if (y + height > bottom && y > top)
                    {
                        break;
                    }
                    foreach (TextObject text in prepared[next].Value)
                    {
                        if (!string.IsNullOrEmpty(text.Text))
                        {
                            e.Graphics.DrawString(text.Text, font, Brushes.Black, left + text.Left * scale, y + text.Top * scale);
                        }
                    }
                    y += height;
                }
                e.HasMorePages = next < prepared.Count;
            };
            document.Print();
        }
    }
}
