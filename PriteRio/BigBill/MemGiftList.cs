/*
 * Prints the points exchange statistics report from JSON. MemGiftList.DoIt deserializes the
 * payload into MemGiftLists. ToPrint then writes the record count from total into a fixed text
 * object of the template, binds rows to band Data1 and prints without a dialog. The template must
 * match the lookups made here, both by object position and by name.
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
    #region 积分兑换统计报表
    public class MemGiftListInfo
    {
        /// <summary>
        ///  bill编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 卡名
        /// </summary>
        public string CardName { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillCode { get; set; }
        /// <summary>
        /// 兑换数量
        /// </summary>
        public string ExcNum { get; set; }
        /// <summary>
        /// 兑换积分
        /// </summary>
        public string ExcPoint { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string MasterName { get; set; }
        /// <summary>
        /// 导购店铺
        /// </summary>
        public string ShopName { get; set; }
    }
    public class MemGiftListFooter
    {
        /// <summary>
        /// These footer totals are decimal, while the row fields of the same name are strings. A
        /// JSON number is therefore read as a number here but kept as text in each row.
        /// </summary>
        public decimal ExcNum { get; set; }
        public decimal ExcPoint { get; set; }
    }
    public class MemGiftLists
    {
        public List<MemGiftListInfo> rows { get; set; }
        public int total { get; set; }
        public List<MemGiftListFooter> footer { get; set; }
    }
    public class MemGiftList : IDoIt
    {
        public void DoIt(string json)
        {
            MemGiftLists obj = JsonConvert.DeserializeObject<MemGiftLists>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemGiftLists stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("积分兑换统计报表", "Tpl"));
                // Looks for Text25 inside the fourth child object of the first page. If the
                // template is reordered so that child no longer holds it, this line fails before
                // anything prints.
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text25");
                // For a total of 57 the text becomes "57". It is set before Prepare, so the
                // prepared pages show it.
                t1.Text = stockin.total.ToString();
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                DataBand mydata = report.FindObject("Data1") as DataBand;
                mydata.DataSource = report.GetDataSource("v");
                report.PrintSettings.ShowDialog = false;
                report.Prepare();
                report.Print();
            }
        }
    }

    #endregion
}
