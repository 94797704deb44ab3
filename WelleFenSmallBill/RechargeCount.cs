/*
 * Prints a renewal receipt for a count-based member card. RechargeCount.DoIt deserializes JSON
 * into RechargeCountInfo, whose fields are all strings, and passes it to ToPrint. ToPrint returns
 * when CheckPrinterInstall is false. Otherwise it loads the renewal template, fills named text
 * objects in the first page's first child object and prints with no dialog. Several template boxes
 * receive fields with different names, and the address may be split into lines at '|' characters.
 */
using System;
using BrisaTecUtil;
using FastReport;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using FastReport.Data;

namespace WelleFen.SmallBill
{
    ///<summary>
    /// 会员次卡续次小票打印结构
    /// </summary>
    class RechargeCountInfo
    {
        ///<summary>
        ///单据号
        /// </summary>
        public string BillCode;
        ///<summary>
        /// 创建时间
        /// </summary>
        public string CreateTime;
        ///<summary>
        ///充值的次数
        /// </summary>
        public string Point;
        ///<summary>
        /// 店长
        /// </summary>
        public string MasterName;
        ///<summary>
        ///店铺名称       
        /// </summary>
        public string ShopTitle;
        ///<summary>
        ///店铺地址
        /// </summary>
        public string Contact;
        ///<summary>
        /// 打印机底部文字
        /// </summary>
        public string Footer;
        ///<summary>
        ///打印标题
        /// </summary>
        public string PrintTitle;
        ///<summary>
        ///会员卡号       
        /// </summary>
        public string CardID;
        ///<summary>
        ///会员卡类型名称       
        /// </summary>
        public string CardName;
        ///<summary>
        ///充值的金额
        /// </summary>
        public string TotalMoney;
        ///<summary>
        /// 备注
        /// </summary>
        public string Remark;
        ///<summary>
        /// 联系信息
        ///</summary>
        public string Address;
        ///<summary>
        /// 共充了几次
        ///</summary>
        public string Qty;
        ///<summary>
        /// 会员当前次数
        ///</summary>
        public string TotalNum;
        
    }

        /// <summary>
        /// The class has no fields, so each DoIt call is independent of the others.
        /// </summary>
        public class RechargeCount : IDoIt
        {
            #region IDoIt 成员

            /// <summary>
            /// Absent JSON properties leave fields null. Only Remark, BillCode and Footer are
            /// replaced by empty text before printing.
            /// </summary>
            public void DoIt(string json)
            {
                RechargeCountInfo stockin = JsonConvert.DeserializeObject<RechargeCountInfo>(json);
                ToPrint(stockin);
            }

            #endregion




            /// <summary>
            /// 打印
            /// </summary>
            private void ToPrint(RechargeCountInfo stockin)
            {



                if (!PriteRio.ChoosePrinter.CheckPrinterInstall())
                {
                    return;
                }

                using (FastReport.Report Printreport = new Report())
                {
                    Printreport.Load(PrintUtil.GetTemplate("会员次卡续次", "TplNew"));

                    // The txtTitle box takes the shop title. The PrintTitle box further down takes
                    // the PrintTitle field unchanged, null included.
                    FastReport.TextObject text = Printreport.Pages[0].ChildObjects[0].FindObject("txtTitle") as TextObject;
                    text.Text = stockin.ShopTitle;
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("CardID") as TextObject;
                    text.Text = stockin.CardID;
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("CardName") as TextObject;
                    text.Text = stockin.CardName;
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("Point") as TextObject;
                    text.Text = stockin.Point;
                    // TotalMoney is printed as sent, with no currency sign added.
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("TotalMoney") as TextObject;
                    text.Text = stockin.TotalMoney;
                    // The template's DiscountMoney box shows TotalNum, the member's current count.
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("DiscountMoney") as TextObject;
                    text.Text = stockin.TotalNum;                
    			    // Remark, BillCode and Footer default to empty strings when null.
    			    text = Printreport.Pages[0].ChildObjects[0].FindObject("Remark") as TextObject;
                    text.Text = stockin.Remark==null?"":stockin.Remark;
    				text = Printreport.Pages[0].ChildObjects[0].FindObject("BillCode") as TextObject;
                    text.Text = stockin.BillCode==null?"":stockin.BillCode;
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("PrintTitle") as TextObject;
                    text.Text = stockin.PrintTitle;                
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("Footer") as TextObject;
                    text.Text = stockin.Footer==null?"":stockin.Footer;
                    // The Contact box receives the Address field, not the Contact field.
                    text = Printreport.Pages[0].ChildObjects[0].FindObject("Contact") as TextObject;
                    // The address is split only when a '|' is found after the first character. For
                    // example, "Shop A|Tel 123" prints on two lines, with every '|' becoming a
                    // newline, but "|Tel 123" prints unchanged.
                    if (stockin.Address != null && stockin.Address.IndexOf("|") > 0)
                    {
                        text.Text = stockin.Address.Replace('|', '\n');
                    }
                    else
                    {
                        // An address that is null, has no '|', or has '|' only at the start is
                        // printed unchanged.
                        text.Text = stockin.Address;
                    }
                    // Prepare runs once all text is set, and Print then sends the built pages
                    // without a dialog.
                    Printreport.PrintSettings.ShowDialog = false;

                    Printreport.Prepare();
                
                        Printreport.Print();
                }
                
                
                    

            }
        }
    }
