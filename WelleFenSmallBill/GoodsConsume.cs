/*
 * Prints a product consumption receipt whose item lines come from one of two row lists.
 * GoodsConsume.DoIt deserializes the JSON into GoodsConsumeInfo and passes it to ToPrint, which
 * stops when CheckPrinterInstall returns false. ToPrint picks the template according to which list
 * has rows and registers that list as data source "v". It then binds the Data1 band to that
 * source, fills header fields in the first page's first child object and totals in its third, and
 * prints without a dialog. The Cash, BillCode, Address and Footer lookups are wrapped in try
 * blocks, so a template lacking those boxes still prints.
 */
using System;
using System.Collections.Generic;
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using PriteRio.SmallBill;
using FastReport.Data;

namespace WelleFen.SmallBill
{
    //产品消费小票,

    public class GoodsConsume : IDoIt
    {
        #region IDoIt 成员

        /// <summary>
        /// GoodsConsumeInfo is deserialized by Newtonsoft.Json. Absent list properties stay null,
        /// and ToPrint treats a null list the same as an empty one.
        /// </summary>
        public void DoIt(string json)
        {
            GoodsConsumeInfo stockin = JsonConvert.DeserializeObject<GoodsConsumeInfo>(json);
            ToPrint(stockin);
        }
        #endregion
        /// <summary>
        /// 打印
        /// </summary>
        private void ToPrint(GoodsConsumeInfo stockin)
        {

            if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (FastReport.Report Printreport = new Report())
            {


                // rows1 takes precedence when both lists have rows. For example, with 2 rows in
                // rows1 and 3 in rows2, the product template prints the 2 rows and rows2 is not
                // printed.
                if (stockin.rows1 != null && stockin.rows1.Count > 0)
                {
                    Printreport.RegisterData(stockin.rows1, "v");
                    // Data is registered before the template is loaded, and every branch registers it
                    // under the same name "v", which the code below looks up.
                    Printreport.Load(PrintUtil.GetTemplate("产品消费小票", "TplNew"));
                }
                else if (stockin.rows2 != null && stockin.rows2.Count > 0)
                {

                    // The timed-product rows and the timed-product template apply only when rows1
                    // is null or empty.
                    Printreport.RegisterData(stockin.rows2, "v");
                    Printreport.Load(PrintUtil.GetTemplate("计时产品消费小票", "TplNew"));
                }
                else
                {
                    Printreport.RegisterData(new List<rows>(), "v");
                    Printreport.Load(PrintUtil.GetTemplate("产品消费小票", "TplNew"));
                }


                // If both row lists are null or empty, the product template prints with no item
                // lines.
                Printreport.GetDataSource("v").Enabled = true;
                // Data1 is searched in the whole report rather than only in page 0's first child.
                // The template must contain a DataBand with that name, or the next line throws.
                FastReport.DataBand data1 =
                  Printreport.FindObject("Data1") as DataBand;
                // Binding the band to "v" makes it repeat once for each registered row.
                data1.DataSource = Printreport.GetDataSource("v");

                // Only PrintTitle gets a fallback in the header. The other header fields are
                // assigned exactly as given, null included.
                TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                text.Text = stockin.PrintTitle == null ? "星辰旗舰店小票打印" : stockin.PrintTitle;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("MasterName") as TextObject;
                text.Text = stockin.MasterName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                text.Text = stockin.CardName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Money") as TextObject;
                text.Text = stockin.Money;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                text.Text = stockin.Point;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                text.Text = stockin.CardID;

                try
                {
                    // Cash sits in the third child object. If that object or the Cash box is
                    // missing, the null check or the empty catch skips it and printing continues.
                    text = Printreport.Pages[0].ChildObjects[2].FindObject("Cash") as TextObject;
                    if (text != null)
                        text.Text = stockin.Cash;
                }
                catch
                {
                }

                // Unlike Cash, these three totals have no guard, so the template's third child
                // must contain ZheMoney, SumMoney and SumPoint text objects.
                text = Printreport.Pages[0].ChildObjects[2].FindObject("ZheMoney") as TextObject;
                text.Text = stockin.ZheMoney;
                text = Printreport.Pages[0].ChildObjects[2].FindObject("SumMoney") as TextObject;
                text.Text = stockin.SumMoney;
                text = Printreport.Pages[0].ChildObjects[2].FindObject("SumPoint") as TextObject;
                text.Text = stockin.SumPoint;

                try
                {
                    // BillCode is looked up in the first child object, not the third. A null value
                    // prints as empty.
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                    if (text != null)
                        text.Text = stockin.BillCode == null ? "" : stockin.BillCode;

                }
                catch (Exception ex)
                {


                }



                try
                {
                    text = Printreport.Pages[0].ChildObjects[2].FindObject("Address") as TextObject;
                    // A null address prints as the placeholder shown. A missing Address box throws
                    // inside the try and is ignored.
                    text.Text = stockin.Address == null ? "无" : stockin.Address;

                }
                catch (Exception ex)
                {


                }





                try
                {
                    text = Printreport.Pages[0].ChildObjects[2].FindObject("Footer") as TextObject;
                    // The footer follows the same rule: null becomes the placeholder, and a lookup
                    // failure is swallowed.
                    text.Text = stockin.Footer == null ? "无" : stockin.Footer;
                }
                catch (Exception ex)
                {


                }







                // No print dialog is shown. Prepare builds the pages from the data and values set
                // above, then Print sends them.
                Printreport.PrintSettings.ShowDialog = false;

                Printreport.Prepare();
                Printreport.Print();
            }
        }

    }

}
