/*
 * Prints a member top-up receipt. RechargeMoney.DoIt deserializes JSON into RechargeMoneyInfo and
 * calls ToPrint, which returns when CheckPrinterInstall is false. Otherwise ToPrint loads the
 * top-up template, writes values into named text objects in the first page's first child object
 * and prints without a dialog. String fields pass through as sent, and the two decimal amounts get
 * a currency sign. A null shop title, master name, bill code, address or footer is replaced with a
 * default.
 */
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;

namespace WelleFen.SmallBill
{
    /// <summary>
    /// 充值小票打印页面
    /// </summary>
    class RechargeMoneyInfo
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillCode;
        /// <summary>
        /// 创见时间
        /// </summary>
        public string CreateTime;
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string CardName;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID;
        /// <summary>
        /// 充值金额
        /// </summary>
        public string Money;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string Point;
        /// <summary>
        /// 充值后金额
        /// </summary>
        public decimal AddMoney;
        /// <summary>
        /// 充值后赠送金额
        /// </summary>
        public string AddPoint;
        /// <summary>
        /// 新余额
        /// </summary>
        public decimal NewMoney;
        /// <summary>
        /// 门店主管
        /// </summary>
        public string MasterName;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Address;
        /// <summary>
        /// 打印机底部文字
        /// </summary>
        public string Footer;
        /// <summary>
        /// 打印机顶部文字
        /// </summary>
        public string PrintTitle;
    }
    /// <summary>
    /// The class holds no state: each DoIt call builds, prints and disposes its own report.
    /// </summary>
    public class RechargeMoney : IDoIt
    {
        #region IDoIt 成员

        /// <summary>
        /// AddMoney and NewMoney are decimals, so absent values become 0 and print as "￥0", while
        /// absent string fields stay null.
        /// </summary>
        public void DoIt(string json)
        {
            RechargeMoneyInfo stockin = JsonConvert.DeserializeObject<RechargeMoneyInfo>(json);
            ToPrint(stockin);
        }

        #endregion
        /// <summary>
        /// 打印
        /// </summary>
        private void ToPrint(RechargeMoneyInfo stockin)
        {
            if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (FastReport.Report Printreport = new Report())
            {
                Printreport.Load(PrintUtil.GetTemplate("会员充值", "TplNew"));
                // The PrintTitle box shows ShopTitle, falling back to the template's own receipt
                // name when it is null.
                FastReport.TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                text.Text = stockin.ShopTitle == null ? "会员充值小票" : stockin.ShopTitle;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                text.Text = stockin.CardID;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                text.Text = stockin.CardName;
                // Money and Point are strings printed as sent, without a currency sign.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Money") as TextObject;
                text.Text = stockin.Money;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                text.Text = stockin.Point;
                // The boxes ending in 2 take the post-top-up values. AddMoney and NewMoney get a
                // "￥" prefix, so 150.00m gives "￥150.00", and AddPoint is printed as sent.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalMoney2") as TextObject;
                text.Text = "￥" + stockin.AddMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney2") as TextObject;
                text.Text = "￥" + stockin.NewMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("RealMoney2") as TextObject;
                text.Text = stockin.AddPoint;
                // The master name goes into a box named MasterNames, and a null name prints as
                // empty.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("MasterNames") as TextObject;
                text.Text = stockin.MasterName == null ? "" : stockin.MasterName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                text.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                // The address and the footer both fall back to the same fixed shop name when null.
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Contact") as TextObject;
                text.Text = stockin.Address == null ? "星辰旗舰店" : stockin.Address;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Footer") as TextObject;
                text.Text = stockin.Footer == null ? "星辰旗舰店" : stockin.Footer;

                // No dialog is shown. Prepare builds the pages from the values above before Print
                // sends them.
                Printreport.PrintSettings.ShowDialog = false;
                Printreport.Prepare();
                Printreport.Print();
            }
        }
    }

}
