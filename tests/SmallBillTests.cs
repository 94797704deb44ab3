using System.Windows.Forms;
using PriteRio.SmallBill;
using Xunit;
using static Tests.Printer;

namespace Tests
{
    public class SmallBillTests
    {
        const string Head = "'BillCode':'B1001','ShopTitle':'Shop','PrintTitle':'Slip','CreateTime':'20240105093012','CardID':'V8001','CardName':'Li','Footer':'Bye','Remark':'R9',";

        [Fact]
        public void Exchange_PrintsGiftsAndTheirPointTotal()
        {
            string text = Print(new Exchange(), "{" + Head + "'Contact':'T1','Money':'12.5','Point':'860','rows':[{'GiftName':'Cup','ExcNum':2,'ExcPoint':150,'Sum':300},{'GiftName':'Pen','ExcNum':3,'ExcPoint':40,'Sum':120}]}");
            Shows(text, "Cup 2 150 300", "Pen 3 40 120", "V8001", "12.5", "860", "B1001", "2024-01-05 09:30:12", ":420", "T1");
        }
    }
}
