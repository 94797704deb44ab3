using System.Collections.Generic;
using BrisaTecUtil;
using BrisaTecUtil.Print;
using Newtonsoft.Json;
using System.Drawing;
namespace PriteRio.SmallBill
{
    /// <summary>
    /// One gift line on a redemption slip. Sum is sent ready-made, not computed here.
    /// </summary>
    public class LiPinrows
    {
        public string GiftName { get; set; }

        public decimal ExcNum { get; set; }

        public decimal ExcPoint { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>
    /// Data for a printed gift redemption slip. Money and Point stay text as sent, and rows lists
    /// the gifts redeemed.
    /// </summary>
    public class ExchangeInfo
    {

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillCode { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopTitle { get; set; }

        /// <summary>
        /// 打印单标题
        /// </summary>
        public string PrintTitle { get; set; }

        /// <summary>
        /// 联系方式
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 页脚
        /// </summary>
        public string Footer { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string Money { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public string Point { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardID { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 更多数据
        /// </summary>
        public List<LiPinrows> rows
        {
            get;
            set;
        }
    }
}
