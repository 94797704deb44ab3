/*
 * Turns a JSON stock-in bill into report rows and prints them without a dialog through a
 * FastReport template. DoIt deserializes the JSON into StockInInfo and passes it to ToPrint.
 * ToPrint stops early if the printer check fails. Otherwise it loads the template, registers the
 * rows as data source "sti", binds band "Data1" to that source, then prepares and prints the
 * report.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using Newtonsoft.Json;
using BrisaTecUtil;
using BrisaTecUtil.Print;

namespace PriteRio.BigBill
{
    public class StockInInfo
    {
        /// <summary>
        /// Filled from the JSON rowss property and registered as the report's "sti" data source.
        /// </summary>
        public List<StockInRow> rowss { get; set; }
    }
    public class StockInRow
    {
        ///<summary>
        ///序号
        ///</summary>		
        public int Id { get; set; }

        ///<summary>
        ///商品编码
        ///</summary>		
        public string GoodsID { get; set; }

        ///<summary>
        ///商品名称
        ///</summary>		
        public string GoodsName { get; set; }

        ///<summary>
        ///数量
        ///</summary>		
        public int Qty { get; set; }

        ///<summary>
        ///单价
        ///</summary>		
        public decimal Price { get; set; }

        ///<summary>
        ///金额
        ///</summary>		
        public decimal Money { get; set; }

    }

    public class StockIn : IDoIt
    {

        public void DoIt(string json)
        {
            StockInInfo stockin = JsonConvert.DeserializeObject<StockInInfo>(json);
            ToPrint(stockin);
        }

        private void ToPrint(StockInInfo stockin)
        {

            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (Report report1 = new Report())
            {

                report1.Load(PrintUtil.GetTemplate("商品进货报表", "Tpl"));
                report1.RegisterData(stockin.rowss, "sti");

                // Registered sources start disabled, so enabling it and binding it to Data1 lets
                // that band repeat once per row.
                report1.GetDataSource("sti").Enabled = true;
                DataBand DataBand1 = report1.FindObject("Data1") as DataBand;
                DataBand1.DataSource = report1.GetDataSource("sti");
           
                // With the dialog off, Print sends the output without waiting for the user.
                report1.PrintSettings.ShowDialog = false;
                report1.Prepare();
                report1.Print();
            }

        }
    }
}
