/*
 * Prints the balance change statistics report from JSON. MemYueTongji.DoIt deserializes the
 * payload into MemYueTongjis. ToPrint writes the record count into text object Text28, registers
 * the rows as source "v", binds band Data1 to it and prints without a dialog. The report is
 * disposed when the using block ends.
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
    #region 余额变动统计报表
    public class MemYueTongjiInfo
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
        /// 更改余额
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
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 导购员
        /// </summary>
        public string masterName { get; set; }
    }
    /// <summary>
    /// Response wrapper; MemYueTongjiFooter is declared after it, which C# allows.
    /// </summary>
    public class MemYueTongjis
    {
        public List<MemYueTongjiInfo> rows { get; set; }
        public int total { get; set; }
        public List<MemYueTongjiFooter> footer { get; set; }
    }
    public class MemYueTongjiFooter
    {
        /// <summary>
        /// A decimal total, while each row's Change is a string.
        /// </summary>
        public decimal Change { get; set; }
    }
    public class MemYueTongji : IDoIt
    {
        public void DoIt(string json)
        {
            // Newtonsoft matches JSON keys to these property names without regard to case.
            MemYueTongjis obj = JsonConvert.DeserializeObject<MemYueTongjis>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemYueTongjis stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("余额变动统计报表", "Tpl"));
                // Text28 must be found inside the fourth child object of the first page. For a
                // total of 120 it shows "120" once Prepare runs.
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text28");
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
