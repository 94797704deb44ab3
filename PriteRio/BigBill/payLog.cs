/*
 * Prints the new member top-up report from a bare JSON array of records. payLog.DoIt deserializes
 * the array into a list of payLogInfo, and ToPrint binds that list straight to band Data1 through
 * the source "v". Unlike the other reports, it shows the print dialog.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
using Newtonsoft.Json;
namespace PriteRio.BigBill
{
    public class payLogInfo
    {
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string CreateTime { get; set; }
        public string PayMoney { get; set; }
        public string Remark { get; set; }
        public string ShopId { get; set; }
        public string MasterId { get; set; }
    }
    public class payLog : IDoIt
    {
        public void DoIt(string json)
        {
            // The payload is an array such as [{...},{...}], not an object with rows, so two
            // elements give a two-item list.
            List<payLogInfo> mb = Newtonsoft.Json.JsonConvert.DeserializeObject<List<payLogInfo>>(json);

            ToPrint(mb);
        }
        private void ToPrint(List<payLogInfo> stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("新会员充值统计报表", "Tpl"));
                report.RegisterData(stockin, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                mydata.DataSource = report.GetDataSource("v");
                // The dialog lets the user pick a printer or cancel before Print sends anything.
                report.PrintSettings.ShowDialog = true;
                report.Prepare();
                report.Print();
            }

        }
    }
}
