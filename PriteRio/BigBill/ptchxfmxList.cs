/*
 * Prints the ptcpxfmx report from JSON. ptchxfmxList.DoIt deserializes the payload into ptchxfmxs.
 * ToPrint loads the ptcpxfmx template, registers the rows as source "v", binds band Data1 to it
 * and prints without a dialog. If no printer is installed, it returns first.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    public class ptchxfmxInfo
    {
        public string BillCode { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        /// <summary>
        /// Price, quantity and total here are decimal, so JSON numbers such as 9.9 and 2 keep their
        /// exact values.
        /// </summary>
        public decimal DiscountPrice { get; set; }
        public decimal Number { get; set; }
        public decimal TotalMoney { get; set; }
        public string ShopName { get; set; }
        public string masterName { get; set; }
        public string CreateTime { get; set; }
    }
    public class ptchxfmxFooter
    {
        public decimal TotalMoney { get; set; }


    }
    public class ptchxfmxs
    {
        public List<ptchxfmxInfo> rows { get; set; }
        public int total { get; set; }
        public List<ptchxfmxFooter> footer { get; set; }
    }
    public class ptchxfmxList : IDoIt
    {
        public void DoIt(string json)
        {
            ptchxfmxs mb = Newtonsoft.Json.JsonConvert.DeserializeObject<ptchxfmxs>(json);

            ToPrint(mb);
        }
        private void ToPrint(ptchxfmxs stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (var report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("ptcpxfmx", "Tpl"));
                // Only rows reach the report; the alias "v" must match the name used inside the
                // template.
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
