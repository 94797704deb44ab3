/*
 * Prints a Jcxfmx report from JSON. JcxfmxList.DoIt deserializes the payload into a Jcxfmxs object
 * and hands it to ToPrint. If no printer is installed, ToPrint returns at once. Otherwise it fills
 * the template's Data1 band with one line per item in rows and prints without a dialog.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    public class JcxfmxInfo
    {
        public string BillCode { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        /// <summary>
        /// Decimal, so a JSON number such as 2.5 keeps its fraction.
        /// </summary>
        public decimal Number { get; set; }
        public string CreateTime { get; set; }
        public string ShopName { get; set; }
        public string masterName { get; set; }
    }
    public class JcxfmxFooter
    {
        public decimal TotalMoney { get; set; }


    }
    public class Jcxfmxs
    {
        public List<JcxfmxInfo> rows { get; set; }
        public int total { get; set; }
        public List<JcxfmxFooter> footer { get; set; }
    }
    public class JcxfmxList : IDoIt
    {
        public void DoIt(string json)
        {
            Jcxfmxs mb = Newtonsoft.Json.JsonConvert.DeserializeObject<Jcxfmxs>(json);

            ToPrint(mb);
        }
        private void ToPrint(Jcxfmxs stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            // The using block disposes the report even if loading or printing throws.
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("Jcxfmx", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                // Binding Data1 to the "v" source makes the band repeat once per row, so three
                // rows print three lines.
                mydata.DataSource = report.GetDataSource("v");
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                report.Print();
            }

        }
    }
}
