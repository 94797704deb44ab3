/*
 * Prints a Jsxfmx report from JSON. JsxfmxList.DoIt deserializes the payload into Jsxfmxs. ToPrint
 * loads the Jsxfmx template, registers the rows as source "v", binds band Data1 to it and prints
 * with no dialog. If no printer is installed, it returns without output.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
  public  class JsxfmxInfo
    {
        public string BillCode { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        public decimal Number { get; set; }
        /// <summary>
        /// Held as text, so a numeric JSON value such as 12.5 is read into the string "12.5". The
        /// report shows it as given rather than formatting a number.
        /// </summary>
        public string TotalMoney { get; set; }
        public string DiscountPrice { get; set; }
        public string CreateTime { get; set; }
        public string ShopName { get; set; }
        public string masterName { get; set; }
    }
    public class JsxfmxFooter
    {
        public decimal TotalMoney { get; set; }


    }
    public class Jsxfmxs
    {
        public List<JsxfmxInfo> rows { get; set; }
        public int total { get; set; }
        public List<JsxfmxFooter> footer { get; set; }
    }
    public class JsxfmxList : IDoIt
    {
        public void DoIt(string json)
        {
            Jsxfmxs mb = Newtonsoft.Json.JsonConvert.DeserializeObject<Jsxfmxs>(json);

            ToPrint(mb);
        }
        private void ToPrint(Jsxfmxs stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("Jsxfmx", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                mydata.DataSource = report.GetDataSource("v");
                // With the dialog off, Print sends the prepared pages straight to the printer
                // without asking the user.
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                report.Print();
            }

        }
    }
}
