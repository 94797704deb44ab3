/*
 * Prints the member statistics report from JSON. MemberPrint.DoIt deserializes the payload into
 * MemeberData. ToPrint writes the record count into text object Text10, registers rows as source
 * "v", binds band Data1 to it and prints without a dialog. The Footer type declared here is also
 * the footer type of the goods transfer report.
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
    #region  会员统计报表
    public class MemberRow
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
        /// 总消费数量
        /// </summary>
        public decimal TotalNum { get; set; }
        /// <summary>
        /// 总消费金额
        /// </summary>
        public decimal TotalMoney { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }

    }
    /// <summary>
    /// Shared with the goods transfer report's wrapper; renaming TotalNum1 or TotalMoney1 changes
    /// which JSON keys both reports read.
    /// </summary>
    public class Footer
    {
        public decimal TotalNum1 { get; set; }
        public decimal TotalMoney1 { get; set; }
    }
    public class MemeberData
    {
        public List<MemberRow> rows { get; set; }
        public int total { get; set; }
        public List<Footer> footer { get; set; }
    }
    public class MemberPrint : IDoIt
    {
        public void DoIt(string json)
        {
            MemeberData obj = JsonConvert.DeserializeObject<MemeberData>(json);

            ToPrint(obj);
        }
        private void ToPrint(MemeberData stockin)
        {
            if (!ChoosePrinter.CheckPrinterInstall()) return;
            using (Report report = new Report())
            {
                report.Load(PrintUtil.GetTemplate("MemberPrint", "Tpl"));
                // Text10 must sit in the fourth child object of the first page. For a total of 15
                // the text becomes "15" before the pages are prepared.
                TextObject t1 = (TextObject)report.Pages[0].ChildObjects[3].FindObject("Text10");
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
