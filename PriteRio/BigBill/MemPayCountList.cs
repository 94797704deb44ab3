/*
 * Prints the member recharge-count statistics report from JSON. MemPayCountList.DoIt deserializes
 * the payload into MemPayCountLists. ToPrint writes the record count into text object Text23,
 * registers rows as source "v", binds band Data1 to it and prints without a dialog. If no printer
 * is installed, the method returns before touching the template.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using BrisaTecUtil;
using FastReport;
using BrisaTecUtil.Print;
namespace PriteRio.BigBill
{
    #region 会员冲次明细统计报表
    public class MemPayCountListInfo
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 卡名
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// 冲次总次数
        /// </summary>
        public decimal TotalNum { get; set; }
        /// <summary>
        /// 冲次总金额
        /// </summary>
        public decimal TotalMoney { get; set; }
        /// <summary>
        /// 冲次时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 店铺
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string masterName { get; set; }
    }
    public class MemPayCountListFooter
    {
        /// <summary>
        /// Both totals are decimal, matching the decimal TotalNum and TotalMoney in each row, so
        /// JSON numbers such as 3 and 150.5 load unchanged.
        /// </summary>
        public decimal TotalNum { get; set; }
        public decimal TotalMoney { get; set; }
    }
    public class MemPayCountLists
    {
        public List<MemPayCountListInfo> rows { get; set; }
        public int total { get; set; }
        public List<MemPayCountListFooter> footer { get; set; }
    }
    public class MemPayCountList : IDoIt
    {
        public void DoIt(string json)
        {
            MemPayCountLists obj = JsonConvert.DeserializeObject<MemPayCountLists>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemPayCountLists stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("会员冲次统计报表", "Tpl"));
                // Text23 must sit inside the fourth child object of the first page; a template
                // with another layout makes this lookup fail before printing.
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text23");
                t1.Text = stockin.total.ToString();
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                mydata.DataSource = report.GetDataSource("v");
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                // Print runs only after Prepare has built the pages that include the count and
                // every row.
                report.Print();
            }
        }
    }

    #endregion
}
