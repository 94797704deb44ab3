/*
 * Prints a visit-card renewal receipt. DoIt deserializes the JSON into RechargeCountInfo and
 * passes it straight to ToPrint. ToPrint checks for a printer, loads the renewal template and
 * writes fields into text objects in the first child of its first page. It then prepares and
 * prints with no dialog. No data band is bound, and no lookup is null-checked, so the template
 * must contain every object named here.
 */
using System;
using BrisaTecUtil;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using System.Windows.Forms;
using FastReport;

namespace PriteRio.SmallBill
{
    /// <summary>
    /// Renewal data for a visit card; every field arrives as a string and is printed as received.
    /// </summary>
    class RechargeCountInfo
    {
        public string BillCode { get; set; }
        public string CreateTime { get; set; }
        /// <summary>
        /// Point and TotalMoney are strings, so "5" prints as "5" and a TotalMoney of "100" as
        /// "￥100", with no number formatting.
        /// </summary>
        public string Point { get; set; }
        public string MasterName { get; set; }
        public string ShopTitle { get; set; }
        public string Contact { get; set; }
        public string Footer { get; set; }
        public string CardID { get; set; }
        public string PrintTitle { get; set; }
        public string CardName { get; set; } 
        public string TotalMoney { get; set; }
        public string Remark { get; set; }
        public string Qty { get; set; }
        public string TotalNum { get; set; }
    }
    /// <summary>
    /// Prints the visit-card renewal receipt. Exceptions, including bad JSON, reach the caller.
    /// </summary>
    public class RechargeCount : BrisaTecUtil.IDoIt
    {
        public void DoIt(string json)
        {
            // JSON keys are matched to the properties by name, and a key absent from the JSON
            // leaves its property null.
            RechargeCountInfo stockins = JsonConvert.DeserializeObject<RechargeCountInfo>(json);
            ToPrint(stockins);

        }
        private void ToPrint(RechargeCountInfo stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }
            using (Report myreport = new Report())
            {
                myreport.Load(PrintUtil.GetTemplate("会员次卡续次", "Tpl"));

                TextObject t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("txtTitle");
                t1.Text = stockin.ShopTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardID");
                t1.Text = stockin.CardID;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CardName");
                t1.Text = stockin.CardName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Point");
                // Point is written as received; a null here is not replaced with "0" as it is on
                // the product receipt.
                t1.Text = stockin.Point;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("TotalMoney");
                t1.Text = "￥" + stockin.TotalMoney;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney");
                // The template's DiscountMoney object is reused here to show TotalNum.
                t1.Text = stockin.TotalNum;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Remark");
                // Only Remark and BillCode turn null into an empty string; the other strings go
                // through as sent.
                t1.Text = stockin.Remark == null ? "" : stockin.Remark;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("BillCode");
                t1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("CreateTime");
                // Same Extention.ToDate conversion as the quick-sale receipt, so CreateTime must
                // follow the same format.
                t1.Text = Extention.ToDate(stockin.CreateTime);
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                t1.Text = stockin.PrintTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Contact");
                // Contact and Footer split on '|' only when the first '|' is not at position 0;
                // "Shop|Phone" becomes two lines.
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

                // The job is sent without a printer prompt, and the using block disposes the
                // report whether Print returns or throws.
                myreport.PrintSettings.ShowDialog = false;
                myreport.Prepare();
                myreport.Print();
            }
        }

    }
}
