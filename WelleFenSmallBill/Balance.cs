/*
 * Prints a balance-change receipt from a JSON payload. Balance.DoIt deserializes the JSON into a
 * BalanceInfo with Newtonsoft.Json and hands it to ToPrint. If ChoosePrinter.CheckPrinterInstall
 * returns false, ToPrint returns without printing. Otherwise it loads the balance-change template,
 * copies the card and balance fields into named text objects in the first page's first child
 * object, and prints without a dialog. No state is kept between calls: each call builds, prints
 * and disposes its own report.
 */
using System.Collections.Generic;
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using PriteRio.SmallBill;

namespace WelleFen.SmallBill
{
    /// <summary>
    /// 余额变动小票打印
    /// </summary>
    class BalanceInfo
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillCode;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle;
        /// <summary>
        ///  打印标题
        /// </summary>
        public string PrintTitle;
        /// <summary>
        ///  门店地址
        /// </summary>
        public string Address;
        /// <summary>
        /// 打印底部文字
        /// </summary>
        public string Footer;
        /// <summary>
        /// 余额
        /// </summary>
        public string Money;
        /// <summary>
        /// 转化金额
        /// </summary>
        public string ChangeMoney;
        /// <summary>
        /// 转化积分
        /// </summary>
        public string PointCount;
        /// <summary>
        /// 积分
        /// </summary>
        public string Point;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID;
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string CardName;
        /// <summary>
        /// 店长
        /// </summary>
        public string MasterName;
        /// <summary>
        /// Filled from a JSON "rows" array through the property below, and stays null when the JSON
        /// has no such property.
        /// </summary>
        private List<rows> _rows;
        public List<rows> rows { get { return _rows; } set { _rows = value; } }
    }
    public class Balance : IDoIt
    {
        #region IDoIt 成员

        /// <summary>
        /// JSON property names must match BalanceInfo's fields. Any that are absent leave the field
        /// null, so the null defaults in ToPrint apply.
        /// </summary>
        public void DoIt(string json)
        {
            BalanceInfo stockin = JsonConvert.DeserializeObject<BalanceInfo>(json);
            ToPrint(stockin);
        }

        #endregion
        /// <summary>
        /// 打印
        /// </summary>
        private void ToPrint(BalanceInfo stockin)
        {
            // When the check returns false, the receipt is dropped without any message or
            // exception.
            if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            // The using block disposes the report after printing, and also when a lookup below
            // throws.
            using (FastReport.Report Printreport = new Report())
            {
                Printreport.Load(PrintUtil.GetTemplate("余额变动小票", "TplNew"));
                // Each name must exist as a TextObject inside the first page's first child object.
                // Otherwise the as-cast yields null and setting Text throws a
                // NullReferenceException.
                FastReport.TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                text.Text = stockin.CardID;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                text.Text = stockin.CardName;
                // The template's ChangePoint box shows the PointCount field, while the Point box
                // further down shows Point.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("ChangePoint") as TextObject;
                text.Text = stockin.PointCount;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("ChangeMoney") as TextObject;
                text.Text = stockin.ChangeMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Money") as TextObject;
                // Money is a string, so "88.00" prints as "￥88.00" and a null value prints just
                // "￥".
                text.Text = "￥" + stockin.Money;

                text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                text.Text = stockin.Point;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("MasterName") as TextObject;
                // A null master name or bill code is replaced by an empty string before it is
                // assigned.
                text.Text = stockin.MasterName == null ? "" : stockin.MasterName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                text.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                // A missing title falls back to the template's own receipt name.
                text.Text = stockin.PrintTitle == null ? "余额变动小票" : stockin.PrintTitle;
                // The template's Contact box receives the Address field. A null address falls back
                // to a fixed shop name.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Contact") as TextObject;
                text.Text = stockin.Address == null ? "星辰旗舰店" : stockin.Address;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Footer") as TextObject;
                text.Text = stockin.Footer == null ? "欢迎下次再来" : stockin.Footer;

                // Printing goes straight to the printer with no dialog. Prepare runs only after
                // every value is set, so the built pages contain them.
                Printreport.PrintSettings.ShowDialog = false;
                Printreport.Prepare();
                Printreport.Print();
            }
        }
    }

}
