/*
 * Deserializes a ReturnGoodsInfo payload and prints a customer-return receipt from a FastReport
 * template, but only when ChoosePrinter reports a printer. The RtGoods rows feed the repeated
 * Data1 band through the alias v, as in the exchange receipt. The header and summary text objects
 * on the page's first and third child objects are filled from the scalar fields. Missing values
 * get defaults, and several template objects are optional. Errors while filling card, bill code or
 * contact are ignored, and a print failure is shown in a message box rather than thrown.
 */
using System;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using Newtonsoft.Json;
using BrisaTecUtil;
using BrisaTecUtil.Print;

namespace PriteRio.SmallBill
{
    public class ReturnGoods : IDoIt
    {

        public void DoIt(string json)
        {
            // The JSON must match ReturnGoodsInfo, whose rows list becomes the band's data.
            ReturnGoodsInfo stockin = JsonConvert.DeserializeObject<ReturnGoodsInfo>(json);
            ToPrint(stockin);
        }

        private void ToPrint(ReturnGoodsInfo stockin)
        {

            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (Report report1 = new Report())
            {

                report1.Load(PrintUtil.GetTemplate("顾客退货", "Tpl"));
                report1.RegisterData(stockin.rows, "v");


                report1.GetDataSource("v").Enabled = true;
                // Binding Data1 to the registered source makes it repeat once per RtGoods row.
                DataBand DataBand1 = report1.FindObject("Data1") as DataBand;
                DataBand1.DataSource = report1.GetDataSource("v");

                TextObject text1 = (TextObject)report1.Pages[0].ChildObjects[0].FindObject("Title");
                text1.Text = stockin.ShopTitle;
                text1 = (TextObject)report1.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                text1.Text = stockin.PrintTitle;

                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("txtPerson");
                // Null fallbacks: a null MasterName prints 无, a null Money prints ￥0 and a null
                // Point prints 0, while a null or empty CardName prints blank.
                text1.Text = stockin.MasterName == null ? "无" : stockin.MasterName;
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("CardName");
                text1.Text = string.IsNullOrEmpty(stockin.CardName) ? "" : stockin.CardName;
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("Money");
                text1.Text = "￥" + (stockin.Money == null ? "0" : stockin.Money);
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("Point");
                text1.Text = stockin.Point == null ? "0" : stockin.Point;
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("DiscountMoney");
                // DiscountMoney, TotalMoney and billnov are skipped when the template lacks them;
                // a null amount prints just the ￥ sign.
                if (text1 != null)
                {
                    text1.Text = "￥" + stockin.DiscountMoney;
                }
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("TotalMoney");
                if (text1 != null)
                {
                    text1.Text = "￥" + stockin.TotalMoney;
                }
                // BillCode fills both billnov and txtBillCode; only txtBillCode maps null to an
                // empty string.
                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("billnov");
                if (text1 != null)
                {
                    text1.Text = stockin.BillCode;
                }
                // Each lookup has its own try, so a failure in one, for example a null Contact
                // throwing on IndexOf, leaves the other fields and the print run unaffected.
                try
                {
                    text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("txtCardId");
                    if (text1 != null)
                    {
                        text1.Text = stockin.CardID;
                    }
                }
                catch { }

                try
                {
                    text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("txtBillCode");
                    if (text1 != null)
                    {
                        text1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                    }
                }
                catch (Exception) { }
                try
                {
                    text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("txtContact");
                    if (text1 != null)
                    {
                        // A '|' after the first character splits the contact into lines, so A|B|C
                        // prints on three lines.
                        if (stockin.Contact.IndexOf("|") > 0)
                        {
                            text1.Text = stockin.Contact.Replace('|', '\n');
                        }
                        else
                        {
                            text1.Text = stockin.Contact;
                        }
                    }
                }
                catch (Exception) { }

                text1 = (TextObject)report1.Pages[0].ChildObjects[2].FindObject("Footer");
                // A null Footer leaves the template's own text in place; otherwise '|' splits it
                // into lines the same way as Contact.
                if (text1 != null && stockin.Footer != null)
                {
                    if (stockin.Footer.IndexOf("|") > 0)
                    {
                        text1.Text = stockin.Footer.Replace('|', '\n');
                    }
                    else
                    {
                        text1.Text = stockin.Footer;
                    }
                }


                report1.PrintSettings.ShowDialog = false;
                report1.Prepare();
                // Only print errors are caught and shown here; failures in the earlier unchecked
                // lookups reach the caller.
                try
                {
                    report1.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

        }
    }
}
