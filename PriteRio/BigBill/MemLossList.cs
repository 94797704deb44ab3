/*
 * Prints the member loss statistics report from JSON. MemLossList.DoIt deserializes the payload
 * into MemLossLists, which carries rows and total but no footer. ToPrint loads the template,
 * registers rows as "v", writes total into text object Text25 and binds band Data1 before printing
 * without a dialog.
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
    #region 会员流失统计报表
    public class MemLossListInfo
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
        /// Sex
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// BirthDay
        /// </summary>
        public string BirthDay { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string levelName { get; set; }
        /// <summary>
        /// 消费总次数
        /// </summary>
        public decimal TotalBuy { get; set; }
        /// <summary>
        /// 店铺
        /// </summary>
        public string shopname { get; set; }
        /// <summary>
        /// state
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 未消费天数
        /// </summary>
        public string MaxTime { get; set; }
    }
    /// <summary>
    /// Matches the JSON object by key name; Newtonsoft ignores case when matching. A total missing
    /// from the payload stays 0, so the report would print "0".
    /// </summary>
    public class MemLossLists
    {
        public List<MemLossListInfo> rows { get; set; }
        public int total { get; set; }
    }
    public class MemLossList : IDoIt
    {
        public void DoIt(string json)
        {
            MemLossLists obj = JsonConvert.DeserializeObject<MemLossLists>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemLossLists stockin)
        {
            // Without an installed printer the method returns silently, so the caller gets neither
            // an error nor output.
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("会员流失统计报表", "Tpl"));
                report.RegisterData(stockin.rows, "v");
                report.GetDataSource("v").Enabled = true;
                // Here the count is written after the data is registered, unlike the neighbouring
                // reports. The order makes no difference as long as both happen before Prepare
                // builds the pages.
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text25");
                // The object is found by position first (fourth child of page one), so the
                // template layout must keep Text25 there.
                t1.Text = stockin.total.ToString();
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
