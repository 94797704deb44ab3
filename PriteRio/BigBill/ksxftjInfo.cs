/*
 * Prints the ksxftj report from JSON. ksxftsList.DoIt deserializes the payload into ksxfts.
 * ToPrint checks for an installed printer, loads the ksxftj template, registers the rows as "v",
 * binds band Data1 to that source and prints without showing a dialog.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    public class ksxftjInfo
    {
        public string BillCode { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string PayPoint { get; set; }
        public string PayCash { get; set; }
        public string PayMoney { get; set; }
        public string TotalMoney { get; set; }

        public string CreateTime { get; set; }
        public string ShopName { get; set; }
        public string masterName { get; set; }
    }
    public class ksxftjFooter
    {
        public decimal TotalMoney { get; set; }


    }
    public class ksxfts
    {
        public List<ksxftjInfo> rows { get; set; }
        public int total { get; set; }
        public List<ksxftjFooter> footer { get; set; }
    }
    public class ksxftsList : IDoIt
    {
        public void DoIt(string json)
        {
            // Newtonsoft fills the properties whose names match the JSON keys; keys with no
            // matching property are ignored.
            ksxfts mb = Newtonsoft.Json.JsonConvert.DeserializeObject<ksxfts>(json);

            ToPrint(mb);
        }
        private void ToPrint(ksxfts stockin)
        {
            // If no printer is installed, the method returns silently before the template is
            // loaded.
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("ksxftj", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                mydata.DataSource = report.GetDataSource("v");
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                report.Print();
            }
        }
    }
}
