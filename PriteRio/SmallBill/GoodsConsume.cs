/*
 * Turns a JSON product-consumption payload into a printed receipt. DoIt deserializes it into
 * GoodsConsumeInfo and hands it to ToPrint. ToPrint loads the receipt template and binds one item
 * list to the "Data1" band under the alias "v". It then writes header text into objects in the
 * page's first child and body text into objects in its third child, prepares the report and prints
 * without a dialog. The JSON key names and the template's object names and band order are both
 * part of the contract. Bad JSON and print errors end in a message box; a failed printer check
 * returns before the template is loaded.
 */
using System;
using System.Collections.Generic;
using BrisaTecUtil;
using Newtonsoft.Json;
using System.Windows.Forms;
using BrisaTecUtil.Print;
using FastReport;

namespace PriteRio.SmallBill
{
    /// <summary>
    /// One receipt line shared by several jobs; property names must match both the incoming JSON
    /// keys and the template's data columns.
    /// </summary>
    public class rows
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Qty { get; set; }
        /// <summary>
        /// A value that cannot be read as a decimal, such as "abc", makes deserialization throw,
        /// which DoIt reports in its message box; a missing key leaves the field at 0.
        /// </summary>
        public decimal yPrice { get; set; }
        public decimal Price { get; set; }
        public decimal Sum { get; set; }
    }
   
    /// <summary>
    /// Line type that adds a start and end time, each stored as a long.
    /// </summary>
    public class rows3:rows
    {
        /// <summary>
        /// StartTime and EndTime are extra columns the template can use only when the rows3 list is
        /// the one registered in ToPrint; under the other lists they do not exist.
        /// </summary>
        public long StartTime { get; set; }
        public long EndTime{get;set;}
    }

    /// <summary>
    /// Only the first non-empty list among rows1 to rows4 is printed; the others are ignored.
    /// </summary>
    public class GoodsConsumeInfo
    {
        /// <summary>
        /// BillCode feeds both the billnov and txtBillCode objects, and only txtBillCode turns a
        /// null into an empty string.
        /// </summary>
        public string BillCode { get; set; }
        public string ShopTitle { get; set; }
        public string PrintTitle { get; set; }
        public string Contact { get; set;}
        public string Footer { get;set;}
        /// <summary>
        /// Amounts here are strings, so they print exactly as sent, with "￥" prepended where
        /// ToPrint adds it; "12.5" prints as "￥12.5", with no rounding or padding.
        /// </summary>
        public string Money { get; set; }
        public string Point { get; set; }
        public string CreateTime { get; set; }
        public string CardID { get; set; }
        public string CardName { get; set; }
        public string TotalMoney { get; set; }
        public string DiscountMoney { get; set; }
        public string TotalPoint { get; set; }
        public string PayMoney { get; set; }
        public string PayCash { get; set; }
        public string DiscountPercent { get; set; }
        public string PayUnion { get; set; }
        public string PayPoint { get; set; }
        public string Remark { get; set; }
        public string MasterName { get; set; }     
        public string Cash { get; set; }
        public string ZheMoney { get; set; }
        public string SumMoney { get; set; }
        public string SumPoint { get; set; }
        public string Address { get; set; }
        public List<rows> rows1 { get; set; }
        public List<rows> rows2 { get; set; }
        public List<rows3> rows3 { get; set; }
        public List<rows> rows4 { get; set; }
    }
    /// <summary>
    /// Holds no state between calls, so each DoIt builds, fills and disposes its own report.
    /// </summary>
    public class GoodsConsume : IDoIt
    {  
        /// <summary>
        /// Bad JSON shows a message box and prints nothing, rather than throwing to the caller.
        /// </summary>
        public void DoIt(string json)
        {
            // Starting at null lets a failed parse fall through to the null check below, so
            // nothing prints after the error box.
            GoodsConsumeInfo stockin = null;
            try
            {
                stockin = JsonConvert.DeserializeObject<GoodsConsumeInfo>(json);
            }
            catch (Exception ex)
            { 
                System.Windows.Forms.MessageBox.Show("json字符串错误:"+ex.Message);
            }
            // JSON literal null also deserializes to null without throwing, so that input prints
            // nothing and shows no message.
            if (stockin != null)
            {
                ToPrint(stockin);
            }
        }

        private void ToPrint(GoodsConsumeInfo stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }
            using (Report myreport = new Report())
            {
                // Each call loads a fresh copy of the template, so text written below never
                // carries over to the next receipt.
                myreport.Load(PrintUtil.GetTemplate("产品消费小票", "Tpl"));
                // If all four lists are null or empty, an empty list is registered under "v" and
                // the receipt prints with no item lines.
                if (stockin.rows1 != null && stockin.rows1.Count > 0)
                {
                    // Example: with rows1 empty and rows2 holding 3 lines, rows2 is registered and
                    // the receipt prints 3 item lines; rows3 and rows4 are not looked at.
                    myreport.RegisterData(stockin.rows1, "v");
                }
                else if (stockin.rows2 != null && stockin.rows2.Count > 0)
                {
                    myreport.RegisterData(stockin.rows2, "v");
                }
                else if (stockin.rows3 != null && stockin.rows3.Count > 0)
                {
                    myreport.RegisterData(stockin.rows3, "v");
                }
                else if (stockin.rows4 != null && stockin.rows4.Count > 0)
                {
                    myreport.RegisterData(stockin.rows4, "v");
                }
                else
                {
                    // Registering an empty list keeps a source named "v" present, so the lookup
                    // below still finds one.
                    myreport.RegisterData(new List<rows>(), "v");
                }
                // The source must be enabled and bound to "Data1" before Prepare. A template
                // without a DataBand named Data1 makes the cast or the assignment throw, and the
                // exception passes through DoIt to its caller.
                myreport.GetDataSource("v").Enabled = true;
                DataBand RowBind = (DataBand)myreport.FindObject("Data1");
                RowBind.DataSource = myreport.GetDataSource("v");

                // These lookups have no null check, so the template must contain Title and
                // PrintTitle in the first child, and txtPerson, CardName, Money and Point in the
                // third.
                TextObject t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("Title");
                t1.Text = stockin.ShopTitle;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[0].FindObject("PrintTitle");
                t1.Text = stockin.PrintTitle;
                // MasterName is written as sent, with no substitute for null, unlike CardName
                // below.
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtPerson");
                t1.Text = stockin.MasterName;

                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("CardName");
                // Null values for card name, balance and points are printed as "" or "0" instead of
                // being left blank.
                t1.Text = String.IsNullOrEmpty(stockin.CardName) ? "" : stockin.CardName;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Money");
                t1.Text = "￥" + (stockin.Money == null ? "0" : stockin.Money);
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Point");
                t1.Text = stockin.Point == null ? "0" : stockin.Point;
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("PayPoint");
                // These amount fields are filled only if the template contains them, so one template
                // can omit any of them.
                if (t1 != null)
                {
                    // A null amount prints as "￥" alone, because concatenating null adds nothing:
                    // PayPoint "8" gives "￥8", and a null PayPoint gives "￥".
                    t1.Text = "￥" + stockin.PayPoint;
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("DiscountMoney");
                if (t1 != null)
                {
                    t1.Text = "￥" + stockin.DiscountMoney;
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("TotalMoney");
                if (t1 != null)
                {
                    t1.Text = "￥" + stockin.TotalMoney;
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("PayUnion");
                if (t1 != null)
                {
                    t1.Text = "￥" + stockin.PayUnion;
                }

                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("billnov");
                if (t1 != null)
                {
                    // billnov takes BillCode unchanged, while txtBillCode further down maps null
                    // to "", so a template may use either object name.
                    t1.Text = stockin.BillCode;
                }
                // Each try around an optional field keeps one failing lookup or cast from stopping the
                // rest of the receipt.
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("PayMoney");
                    if (t1 != null)
                    {
                        // PayMoney, PayCash and DiscountPercent are written without a "￥" prefix,
                        // so any currency or percent sign has to come from the template or the
                        // JSON.
                        t1.Text = stockin.PayMoney;
                    }
                }
                catch
                {
                }
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("PayCash");
                    if (t1 != null)
                    {
                        t1.Text = stockin.PayCash;
                    }
                }
                catch
                {
                }
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("DiscountPercent");
                    if (t1 != null)
                    {
                        t1.Text = stockin.DiscountPercent;
                    }
                }
                catch
                {
                }
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtCardId");
                    if (t1 != null)
                    {
                        t1.Text = stockin.CardID;
                    }
                }
                catch
                {
                }
                // The template object named txtGetPoint shows TotalPoint; this lookup sits outside
                // any try, so only its absence is tolerated.
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtGetPoint");
                if (t1 != null)
                {
                    t1.Text = stockin.TotalPoint;
                }
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtBillCode");
                    if (t1 != null)
                    {
                        t1.Text = stockin.BillCode == null ? "" : stockin.BillCode;
                    }
                }
                catch (Exception ex)
                { 
            
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("CreateTime");
                if (t1 != null)
                {
                    // CreateTime goes through the same Extention.ToDate conversion that
                    // QuickConsume uses, so it expects the same input format.
                    t1.Text = Extention.ToDate(stockin.CreateTime);
                }
                try
                {
                    t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("txtContact");
                    if (t1 != null)
                    {
                        // A null Contact throws here, but the surrounding catch swallows it and leaves
                        // the template text unchanged.
                        if (stockin.Contact.IndexOf("|") > 0)
                        {
                            // The split happens only when the first '|' is past position 0, and
                            // then every '|' becomes a line break: "A|B|C" prints as three lines.
                            t1.Text = stockin.Contact.Replace('|', '\n');
                        }
                        else
                        {
                            t1.Text = stockin.Contact;
                        }
                    }
                }
                catch (Exception ex)
                { 
            
                }
                t1 = (TextObject)myreport.Pages[0].ChildObjects[2].FindObject("Footer");
                // A null Footer leaves the template's own footer text in place.
                if (t1 != null && stockin.Footer != null )
                {
                    // Footer follows the same split rule as Contact, but its null case is excluded
                    // by the check above, so this branch cannot throw on a null Footer.
                    if (stockin.Footer.IndexOf("|") > 0)
                    {
                        t1.Text = stockin.Footer.Replace('|', '\n');
                    }
                    else
                    {
                        t1.Text = stockin.Footer;
                    }
                }
                myreport.PrintSettings.ShowDialog = false;
                // Prepare builds the pages from the text written above and the bound rows, so
                // every assignment must come before it; changes made afterwards would not appear
                // on paper.
                myreport.Prepare();
                // Print errors are shown to the user, not thrown.
                try
                {
                    myreport.Print();
                }
                catch(Exception ex)
                {
                    // After a failed print the box shows only the exception text, and the using
                    // block still disposes the report.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
