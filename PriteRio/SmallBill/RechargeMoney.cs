/*
 * Prints a balance top-up receipt. DoIt deserializes the JSON into RechargeMoneyInfo, and ToPrint
 * fills text objects in the first child of the top-up template's first page, then prepares and
 * prints with no dialog. The paid amount, the bonus and the remark land in objects named for other
 * values, so the template names do not track the data names. No lookup is null-checked, so the
 * template must hold every object used here.
 */
using System;
using BrisaTecUtil;
using Newtonsoft.Json;
using FastReport;
using System.Windows.Forms;
using BrisaTecUtil.Print;

namespace PriteRio.SmallBill
{
    /// <summary>
    /// Top-up data. PayMoney is the amount received and GiveMoney the bonus credited; both arrive
    /// as strings.
    /// </summary>
    class RechargeMoneyInfo
    {
        public string BillCode { get; set; }
        public string CreateTime { get; set; }
        public string CardName { get; set; }
        public string CardID { get; set; }
        /// <summary>
        /// Money and Point are printed as sent, and only Money gets a "￥" prefix, so "250" prints
        /// as "￥250".
        /// </summary>
        public string Money { get; set; }
        public string Point { get; set; }
        public string PayMoney { get; set; }
        public string GiveMoney { get; set; }
        public string RealMoney { get; set; }
        public string MasterName { get; set; }
        public string Remark { get; set; }
        public string ShopTitle { get; set; }
        public string Contact { get; set; }
        public string Footer { get; set; }
        public string PrintTitle { get; set; }

    }
    /// <summary>
    /// Prints the balance top-up receipt. Exceptions, including bad JSON, reach the caller.
    /// </summary>
    public class RechargeMoney : BrisaTecUtil.IDoIt
    {
        public void DoIt(string json)
        {
            // Keys are matched to the properties by name, and a missing key leaves its property
            // null.
            RechargeMoneyInfo stockins = JsonConvert.DeserializeObject<RechargeMoneyInfo>(json);
            ToPrint(stockins);

        }
        private void ToPrint(RechargeMoneyInfo stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }
            using (Report myreport = new Report())
            {
                myreport.Load(PrintUtil.GetTemplate("会员充值", "Tpl"));

                TextObject t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("txtTitle");
                t1.Text = stockin.ShopTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardID");
                t1.Text = stockin.CardID;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardName");
                t1.Text = stockin.CardName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Money");
                t1.Text = "￥" + stockin.Money;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Point");
                t1.Text = stockin.Point;
                // The paid and bonus amounts go to the template objects TotalMoney2 and
                // DiscountMoney2.
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("TotalMoney2");
                // Both amounts keep their string form: PayMoney "100" and GiveMoney "20" print as
                // "￥100" and "￥20", while a null value prints "￥" alone.
                t1.Text = "￥" + stockin.PayMoney;//实收
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney2");
                t1.Text = "￥" + stockin.GiveMoney;//赠送
                // The object named MasterNames is filled with Remark, not MasterName.
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("MasterNames");
                t1.Text = stockin.Remark == null ? "" : stockin.Remark;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("BillCode");
                // BillCode alone maps null to ""; CardID, CardName and ShopTitle are written as
                // sent.
                t1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CreateTime");
                // Uses the same Extention.ToDate conversion as the other receipts, so CreateTime
                // must follow the same input format.
                t1.Text = Extention.ToDate(stockin.CreateTime);
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                t1.Text = stockin.PrintTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Contact");
                // The '|' split applies only when the first '|' sits past position 0;
                // "Hours|Phone" becomes two lines.
                if (stockin.Contact.IndexOf("|") > 0)
                {
                    t1.Text = stockin.Contact.Replace('|', '\n');
                }
                else
                {
                    t1.Text = stockin.Contact;
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Footer");
                if (stockin.Footer.IndexOf("|") > 0)
                {
                    t1.Text = stockin.Footer.Replace('|', '\n');
                }
                else
                {
                    t1.Text = stockin.Footer;
                }
                myreport.PrintSettings.ShowDialog = false;
                // Prepare builds the page from everything written above, so every field must be
                // set before this call.
                myreport.Prepare();
                myreport.Print();
            }
        }

    }
}
