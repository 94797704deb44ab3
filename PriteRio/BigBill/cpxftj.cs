/*
 * Prints the cpxftj report from JSON. cpxftjList.DoIt deserializes the payload into cpxfts and
 * passes it to ToPrint. If no printer is installed, ToPrint returns at once. Otherwise it binds
 * rows to band Data1 of the cpxftj template through the source "v", then prepares and prints
 * without a dialog.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    public class cpxftjInfo
    {
        public string BillCode { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string PayPoint { get; set; }
        public string PayCash { get; set; }
        public string PayMoney { get; set; }
        public string TotalMoney { get; set; }
        /// <summary>
        /// Kept as text like the other money fields, so a JSON number is read as its digits, e.g.
        /// 3.2 becomes "3.2".
        /// </summary>
        public string Profit { get; set; }
        public string CreateTime { get; set; }
        public string ShopName { get; set; }
        public string masterName { get; set; }
    }
    public class cpxftjFooter
    {
        public decimal TotalMoney { get; set; }


    }
    public class cpxfts
    {
        public List<cpxftjInfo> rows { get; set; }
        public int total { get; set; }
        public List<cpxftjFooter> footer { get; set; }
    }
    public class cpxftjList : IDoIt
    {
        public void DoIt(string json)
        {
            cpxfts mb = Newtonsoft.Json.JsonConvert.DeserializeObject<cpxfts>(json);

            ToPrint(mb);
        }
        private void ToPrint(cpxfts stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("cpxftj", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                // Data1 repeats once per item in rows, so five rows produce five printed lines.
                mydata.DataSource = report.GetDataSource("v");
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                report.Print();
            }

        }
    }
}
