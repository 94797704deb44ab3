/*
 * Prints a goods transfer report from a JSON payload. AppropriationsList.DoIt deserializes the
 * text into an Appropriations object, and ToPrint binds its rows to the template's Data1 band and
 * prints them without showing a print dialog. Each call builds and disposes its own report, so no
 * state is kept between calls.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using BrisaTecUtil;
using FastReport;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    /// <summary>
    /// 报表查询类--商品调出入库按批次统计
    /// </summary>
    public class AppropriationsListInfo
    {
        public string BatchCode { get; set; }
        public string GoodsName { get; set; }
        public string GoodsCode { get; set; }
        public int Number { get; set; }
        public decimal GoodsPrice { get; set; }
    }
    public class Appropriations
    {
        public List<AppropriationsListInfo> rows { get; set; }
        public int total { get; set; }
        /// <summary>
        /// Reuses the Footer type declared in the member report file, so the footer values arrive
        /// in TotalNum1 and TotalMoney1.
        /// </summary>
        public List<Footer> footer { get; set; }
    }
    public class AppropriationsList : IDoIt
    {
        public void DoIt(string json)
        {
            Appropriations mb = Newtonsoft.Json.JsonConvert.DeserializeObject<Appropriations>(json);

            ToPrint(mb);
        }
        private void ToPrint(Appropriations stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("商品调拨报表", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                // RegisterData alone leaves the source disabled; enabling it lets the template's
                // band read the rows.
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
