/*
 * Data shapes for the return receipt: ReturnGoodsInfo holds the header, totals and contact text as
 * strings, and its rows list of RtGoods feeds the report's repeated band.
 */
using System.Collections.Generic;
using BrisaTecUtil;
using Newtonsoft.Json;
using BrisaTecUtil.Print;
using FastReport;
using System.Windows.Forms;

namespace PriteRio.SmallBill
{
    public class RtGoods
    {
        public int GoodsType { get; set; }
        public string GoodsName { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Sum is used as sent; nothing here derives it from Qty and Price.
        /// </summary>
        public decimal Sum { get; set; }
    }

    /// <summary>
    /// Amounts arrive as strings and print as sent, with no numeric formatting; ReturnGoods never
    /// reads CreateTime or Remark.
    /// </summary>
    class ReturnGoodsInfo
    {
        public string BillCode { get; set; }
        public string CreateTime { get; set; }
        public string Money { get; set; }
        public string Point { get; set; }
        public string MasterName { get; set; }
        public string ShopTitle { get; set; }
        public string Contact { get; set;}
        public string Footer { get; set; }
        public string CardID { get; set; }
        public string PrintTitle { get; set; }
        public string CardName { get; set; }
        public string TotalMoney { get; set; }
        public string Remark { get; set; }
        public string DiscountMoney { get; set; }
        public List<RtGoods> rows { get; set; }
    }
}
