/*
 * Deserializes a JSON payload into ExchangeInfo and prints it as a points-exchange receipt from a
 * FastReport template, doing nothing if ChoosePrinter reports no printer. The rows collection
 * drives the repeated Data1 band through the data source alias v. The scalar fields fill text
 * objects: headings on the page's first child object and summary fields on its third. The total
 * points figure is computed here from the rows rather than taken from the payload. The report is
 * prepared and sent straight to the printer with no dialog.
 */
using System;
using BrisaTecUtil;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using System.Windows.Forms;
using FastReport;

namespace PriteRio.SmallBill
{
    public class Exchange : BrisaTecUtil.IDoIt
    {
        /// <summary>
        /// Entry point of the IDoIt contract; a malformed payload makes the deserializer throw
        /// before any printer check or printing.
        /// </summary>
        public void DoIt(string json)
        {

            ExchangeInfo stockins = JsonConvert.DeserializeObject<ExchangeInfo>(json);
            ToPrint(stockins);

        }
        private void ToPrint(ExchangeInfo stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (Report myreport = new Report())
            {
                myreport.Load(PrintUtil.GetTemplate("积分兑换", "Tpl"));
                // The rows must be registered under v, enabled, and then assigned to the band;
                // this makes Data1 print once per row.
                myreport.RegisterData(stockin.rows, "v");
                myreport.GetDataSource("v").Enabled = true;
                DataBand RowBind = (DataBand)myreport.FindObject("Data1");
                RowBind.DataSource = myreport.GetDataSource("v");

                // ChildObjects[0] and [2] are chosen by position, so reordering the template's
                // bands changes where the names are searched; these unchecked lookups throw if the
                // object is absent.
                TextObject t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Title");
                t1.Text = stockin.ShopTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                t1.Text = stockin.PrintTitle;

                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtCardId");
                t1.Text = stockin.CardID;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("CardName");
                t1.Text = stockin.CardName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Money");
                t1.Text = "￥" + stockin.Money;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Point");
                t1.Text = stockin.Point;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtBillCode");
                t1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("CreateTime");
                // CreateTime is optional in the template, and its value goes through ToDate, so a
                // value that is not 14 characters long prints blank.
                if (t1 != null)
                {
                    t1.Text = Extention.ToDate(stockin.CreateTime);
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("TotalPoint");
                if (t1 != null)
                {
                    // Sum of quantity times points per row: rows (2, 50) and (1, 30) give 2*50 +
                    // 1*30 = 130.
                    decimal pt = 0;
                    for (int i = 0; i < stockin.rows.Count; i++)
                    {
                        pt = pt + stockin.rows[i].ExcNum * stockin.rows[i].ExcPoint;
                    }
                    t1.Text = pt.ToString();
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtContact");
                // IndexOf > 0 means a '|' appears after the first character; every '|' then
                // becomes a line break, so A|B prints on two lines.
                if (stockin.Contact.IndexOf("|") > 0)
                {
                    t1.Text = stockin.Contact.Replace('|', '\n');
                }
                else
                {
                    t1.Text = stockin.Contact;
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Footer");
                t1.Text = stockin.Footer;
           
                // Prepare must run before Print to build the pages.
                myreport.PrintSettings.ShowDialog = false;
                myreport.Prepare();
                myreport.Print();
            }
        }
    }
}
