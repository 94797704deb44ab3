/*
 * Prints the points change statistics report from JSON. MemPointsChangeList.DoIt deserializes the
 * payload into MemPointsChangeLists. ToPrint loads the template, registers the rows under the
 * alias "v", enables that source and binds band Data1 to it, then prepares and prints without a
 * dialog.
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
    #region 积分变动统计报表
    public class MemPointsChangeListInfo
    {
        /// <summary>
        ///  Id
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
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 更改积分
        /// </summary>
        public string Change { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string ChangeInfo { get; set; }
        /// <summary>
        /// 店铺
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string masterName { get; set; }
    }
    /// <summary>
    /// Carries only rows and total, with no footer list. ToPrint reads rows alone, so no count is
    /// written into the template from code.
    /// </summary>
    public class MemPointsChangeLists
    {
        public List<MemPointsChangeListInfo> rows { get; set; }
        public int total { get; set; }
    }
    public class MemPointsChangeList : IDoIt
    {
        public void DoIt(string json)
        {
            MemPointsChangeLists obj = JsonConvert.DeserializeObject<MemPointsChangeLists>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemPointsChangeLists stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("积分变动统计报表", "Tpl"));
                // The alias "v" is the name the template's expressions use, so it must match the
                // template.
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
