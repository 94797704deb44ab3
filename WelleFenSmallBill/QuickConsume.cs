/*
 * Prints a quick-consumption receipt. QuickConsume.DoIt deserializes JSON into QuickConsumeInfo
 * and calls ToPrint, which returns when CheckPrinterInstall is false. Otherwise ToPrint loads the
 * quick-consumption template and writes every value into named text objects in the first page's
 * first child object. It then prints without a dialog and shows any error from printing in a
 * message box.
 */
using System;
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using FastReport.Data;

namespace WelleFen.SmallBill
{
    /// <summary>
    /// Decimal amounts absent from the JSON deserialize to 0, so they print as "￥0" or "0" rather
    /// than blank.
    /// </summary>
    public class QuickConsumeInfo
    {
        public string BillCode;
        public string CreateTime;
        public decimal Money;
        public decimal Point;
        public string MasterName;
        public string ShopTitle;
        public string Address;
        public string Footer;
        public string PrintTitle;
        public string CardID;

        public string CardName;
        public decimal TotalMoney;
        public decimal DiscountMoney;
        public decimal TotalPoint;
        public string Remark;

    }
    
    public class QuickConsume : IDoIt
    {
        #region IDoIt 成员

        /// <summary>
        /// No state is kept, so each call deserializes and prints independently.
        /// </summary>
        public void DoIt(string json)
        {
            QuickConsumeInfo stockin = JsonConvert.DeserializeObject<QuickConsumeInfo>(json);
            ToPrint(stockin);
        }

        #endregion




        /// <summary>
        /// 打印
        /// </summary>
        private void ToPrint(QuickConsumeInfo stockin)
        {
            
            

            if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
            {
                return;
            }

            using (FastReport.Report Printreport = new Report())
            {
                Printreport.Load(PrintUtil.GetTemplate("快速消费小票", "TplNew"));
                // Every box named below must exist in the first page's first child object.
                // Otherwise the as-cast gives null and the assignment throws.
                FastReport.TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                text.Text = stockin.PrintTitle == null ? "快速消费小票" : stockin.PrintTitle;

                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                text.Text = stockin.CardID;
           
                text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                text.Text = stockin.CardName;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Money") as TextObject;
                // Concatenating a decimal uses its ToString with the current culture and keeps the
                // value's scale. For example, 25.5m prints "￥25.5" and 25.50m prints "￥25.50".
                text.Text = "￥" + stockin.Money;

                text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                // Points print without the currency sign, through decimal.ToString.
                text.Text = stockin.Point.ToString();
                text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalMoney") as TextObject;
                text.Text = "￥" + stockin.TotalMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney") as TextObject;
                text.Text = "￥" + stockin.DiscountMoney;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalPoint") as TextObject;
                text.Text = stockin.TotalPoint.ToString();

                text = Printreport.Pages[0].ChildObjects[0].FindObject("MasterName") as TextObject;
                // A null master name or bill code becomes an empty string. A null address or
                // footer gets the fixed defaults below.
                text.Text = stockin.MasterName== null?"":stockin.MasterName;

                text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                text.Text = stockin.BillCode== null?"":stockin.BillCode;
            
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Address") as TextObject;
                text.Text = stockin.Address==null?"无":stockin.Address;
                text = Printreport.Pages[0].ChildObjects[0].FindObject("Footer") as TextObject;
                text.Text = stockin.Footer==null?"欢迎下次再来":stockin.Footer;


                // With ShowDialog false, the receipt goes straight to the printer.
                Printreport.PrintSettings.ShowDialog = false;

                // Only Print is guarded; an exception from it is shown to the user, while Prepare
                // errors still propagate.
                Printreport.Prepare();
                try
                {
                    Printreport.Print();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            
        }
    }

}
