/*
 * Prints a return-goods receipt using the product consumption template. ReturnGoods.DoIt
 * deserializes JSON into ReturnGoodsInfo and calls ToPrint, which returns when CheckPrinterInstall
 * is false. Otherwise ToPrint loads the template and copies each item row into a four-column
 * string DataTable registered as "mydt". It then fills named text objects in the first page's
 * first child object, splits the address into lines at '|' and prints without a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using PriteRio.SmallBill;
using System.Data;
using FastReport.Data;

namespace WelleFen.SmallBill
{
    /// <summary>
    /// All amounts arrive as strings, so they print exactly as sent, with "￥" prefixed where
    /// ToPrint adds it.
    /// </summary>
    class ReturnGoodsInfo
    {

        public string BillCode;
        public string CreateTime;
        public string Money;
        public string Address;
        public string Point;
        public string MasterName;
        public string ShopTitle;
        public string Contact;
        public string Footer;
        public string CardID;
        public string PrintTitle;
        public string CardName;
        public string TotalMoney;
        public string Remark;
        public string DiscountMoney;
        /// <summary>
        /// Holds the item lines. The JSON must supply this array, because ToPrint reads its Count
        /// without a null check.
        /// </summary>
        private List<rows> _rows;
        public List<rows> rows { get { return _rows; } set { _rows = value; } }
    }
    public class ReturnGoods : IDoIt
    {
        #region IDoIt 成员

        /// <summary>
        /// Each call deserializes and prints on its own, and nothing is shared between calls.
        /// </summary>
        public void DoIt(string json)
        {
            ReturnGoodsInfo stockin = JsonConvert.DeserializeObject<ReturnGoodsInfo>(json);
            ToPrint(stockin);
        }

        #endregion




        /// <summary>
        /// 打印
        /// </summary>
        private void ToPrint(ReturnGoodsInfo stockin)
        {



            if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (FastReport.Report Printreport = new Report())
            {
                Printreport.Load(PrintUtil.GetTemplate("产品消费小票", "TplNew"));
            
                // In order, the table's columns hold each row's Name, Qty, Price and Sum.
                DataTable DataTable = new DataTable();
                DataTable.Columns.Add("品名", typeof(string));
                DataTable.Columns.Add("数量", typeof(string));
                DataTable.Columns.Add("单价", typeof(string));
                DataTable.Columns.Add("金额", typeof(string));

            

                // Adds one table row per item, in list order, so three items give three rows and
                // an empty list gives an empty table.
                for (int i = 0; i < stockin.rows.Count; i++)
                {
                    DataTable.Rows.Add(stockin.rows[i].Name, stockin.rows[i].Qty, stockin.rows[i].Price, stockin.rows[i].Sum);               
                }

                // The table is registered after Load, under the name "mydt".
                Printreport.RegisterData(DataTable, "mydt");
                TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                text.Text = stockin.CardID;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                text.Text = stockin.CardName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Money") as TextObject;
                // String amounts get a "￥" prefix: "30" prints as "￥30", and null prints just "￥".
                text.Text = "￥" + stockin.Money;

                text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                text.Text = stockin.Point;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalMoney") as TextObject;
                text.Text = "￥" + stockin.TotalMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney") as TextObject;
                text.Text = "￥" + stockin.DiscountMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalPoint") as TextObject;
                // TotalPoint shows TotalMoney without the currency sign.
                text.Text = stockin.TotalMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("MasterName") as TextObject;
                // Only the master name and bill code default to empty. The title and footer are
                // assigned as sent.
                text.Text = stockin.MasterName == null ? "" : stockin.MasterName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                text.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                text.Text = stockin.PrintTitle;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Footer") as TextObject;
                text.Text = stockin.Footer;
                // Contact shows Address. The '|' split applies only when the character appears
                // after the first position, so "A|B" prints as two lines.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Contact") as TextObject;
                if (stockin.Address != null && stockin.Address.IndexOf("|") > 0)
                {
                    text.Text = stockin.Address.Replace('|', '\n');
                }
                else
                {
                    text.Text = stockin.Address;
                }
                // No dialog is shown. Prepare builds the pages with the table and values set
                // above, then Print sends them.
                Printreport.PrintSettings.ShowDialog = false;

                Printreport.Prepare();
                Printreport.Print();
            }
        }
    }
}
