/*
 * Prints a quick-sale receipt from JSON. DoIt deserializes the payload into QuickConsumeInfo and
 * shows bad JSON in a message box. ToPrint fills text objects found in the first child of the
 * template's first page, then prepares and prints without a dialog. No data band is bound, so the
 * slip carries only header, total, contact and footer text.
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
    /// Amounts and points are decimals, so a missing JSON value prints as 0, not blank.
    /// </summary>
    public class QuickConsumeInfo
    {
        /// <summary>
        /// These are public fields rather than properties, and Json.NET fills them by name all the
        /// same.
        /// </summary>
        public string BillCode;
        public string CreateTime;
        /// <summary>
        /// A numeric JSON string such as "12.5" still converts into these decimal fields, but text
        /// like "abc" makes deserialization throw, which DoIt reports.
        /// </summary>
        public Decimal Money;
        public decimal Point;
        public string MasterName;
        public string ShopTitle;
        public string Contact;
        public string Footer;
        public string PrintTitle;
        public string CardID;
        public string CardName;
        public decimal TotalMoney;
        public decimal DiscountMoney;
        public decimal TotalPoint;
        public string Remark;
    }
    /// <summary>
    /// Prints the quick-sale receipt. Every field sits in the first band, and every named object
    /// must exist in the template.
    /// </summary>
    public class QuickConsume : BrisaTecUtil.IDoIt
    {
        public void DoIt(string json)
        {
            QuickConsumeInfo stockin = null;
            try
            {
                stockin = JsonConvert.DeserializeObject<QuickConsumeInfo>(json);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("json字符串错误:" + ex.Message);
            }
            // JSON literal null yields null without an exception, so it prints nothing and shows
            // no message.
            if (stockin != null)
            {
                ToPrint(stockin);
            }
        }

        private void ToPrint(QuickConsumeInfo stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (Report myreport = new Report())
            {
                myreport.Load(PrintUtil.GetTemplate("快速消费", "Tpl"));

                // None of these lookups is null-checked. If an object is missing, the next
                // assignment throws after the printer check and before anything prints, and the
                // exception goes to DoIt's caller.
                TextObject t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("txtTitle");
                t1.Text = stockin.ShopTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardID");
                t1.Text = stockin.CardID;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardName");
                t1.Text = stockin.CardName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Money");
                // Concatenation formats the decimal with ToString under the current culture, so
                // 12.50m prints as "￥12.50" and 0 as "￥0".
                t1.Text = "￥" + stockin.Money;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Point");
                t1.Text = stockin.Point.ToString();
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("TotalMoney");
                t1.Text = "￥" + stockin.TotalMoney;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney");
                t1.Text = "￥" + stockin.DiscountMoney;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("TotalPoint");
                t1.Text = stockin.TotalPoint.ToString();
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("MasterName");
                // Only MasterName and BillCode map null to ""; ShopTitle, CardID, CardName and
                // PrintTitle are written as sent.
                t1.Text = stockin.MasterName == null ? "" : stockin.MasterName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("BillCode");
                t1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CreateTime");
                // CreateTime must be exactly 14 digits, e.g. "20240105093012" becomes "2024-01-05
                // 09:30:12"; anything else prints blank.
                t1.Text = Extention.ToDate(stockin.CreateTime);
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                t1.Text = stockin.PrintTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Contact");
                // Contact and Footer are required here; a null value throws before anything prints.
                if (stockin.Contact.IndexOf("|") > 0)
                {
                    // The split runs only when the first '|' is past position 0, and then every
                    // '|' becomes a line break: "A|B" prints as two lines.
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
                // Prepare lays the page out from the values set above, so every assignment must
                // precede it.
                myreport.Prepare();
                try
                {
                    myreport.Print();
                }
                catch (Exception ex)
                {
                    // Any print failure shows the same fixed message, whatever the actual cause.
                    System.Windows.Forms.MessageBox.Show("打印服务没有启动或者没有安装打印机或者没有默认打印机 ", "打印错误");
                }
            }



        }
    }
}
