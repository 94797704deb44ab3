/*
 * Prints the member top-up statistics report from JSON. MempayList.DoIt deserializes the payload
 * into MempayLists. ToPrint writes the record count into text object Text23, binds the rows to
 * band Data1 through the source "v", and prints without showing a dialog.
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
    #region 会员充值统计报表
    public class MempayListInfo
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
        /// 充值时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public string PayMoney { get; set; }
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
    public class MempayListFooter
    {
        /// <summary>
        /// A decimal, unlike PayMoney in each row, which is kept as text.
        /// </summary>
        public decimal PayMoney { get; set; }

    }
    public class MempayLists
    {
        public List<MempayListInfo> rows { get; set; }
        public int total { get; set; }
        public List<MempayListFooter> footer { get; set; }
    }
    public class MempayList : IDoIt
    {
        public void DoIt(string json)
        {
            MempayLists obj = JsonConvert.DeserializeObject<MempayLists>(json);

            ToPrint(obj);
        }
        private void ToPrint(MempayLists stockin)
        {
            // No installed printer means an early return with no message and no output.
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("会员充值统计报表", "Tpl"));
                // Found by position and name: the fourth child of the first page must hold Text23.
                // A total of 8 appears there as "8".
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text23");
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
