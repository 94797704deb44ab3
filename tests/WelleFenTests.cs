/*
 * Feeds slip printers from WelleFen.SmallBill a single-quoted JSON record through Print, then
 * checks the returned text with Shows for expected fragments or with Assert.DoesNotContain for
 * absent ones. Each test joins the shared Head fields to the fields its slip type reads.
 */
using WelleFen.SmallBill;
using Xunit;
using static Tests.Printer;

namespace Tests
{
    public class WelleFenTests
    {
        /// <summary>
        /// Header fields every record shares; each value is distinct, so a fragment in the output
        /// traces back to one field. Address holds a bar that some slips keep and others turn into
        /// a line break.
        /// </summary>
        const string Head = "'BillCode':'B2002','ShopTitle':'Shop','PrintTitle':'Slip','CardID':'V9002','CardName':'Wu','MasterName':'M8','Address':'Add 1|Add 2','Footer':'Ciao','Remark':'R8',";
        /// <summary>
        /// Goods-sale totals given as strings; Cash, SumMoney and SumPoint are expected after a
        /// colon.
        /// </summary>
        const string Sale = "'Money':'12.5','Point':'860','Cash':'41','ZheMoney':'38.5','SumMoney':'45','SumPoint':'77',";

        [Fact]
        public void GoodsConsume_PrintsRows1OverRows2()
        {
            string text = Print(new GoodsConsume(), "{" + Head + Sale + "'rows1':[{'Code':'G1','Name':'Tea','Qty':2,'yPrice':10,'Price':9.5,'Sum':19},{'Code':'G2','Name':'Rice','Qty':1,'yPrice':8,'Price':7,'Sum':7}],'rows2':[{'Code':'T9','Name':'Spa','Qty':1,'yPrice':60,'Price':50,'Sum':50}]}");
            // Each row is expected as Code, Name, Qty, yPrice, Price and Sum joined by single
            // spaces.
            Shows(text, "Slip", "M8", "Wu", "12.5", "860", "V9002", "B2002", "G1 Tea 2 10 9.5 19", "G2 Rice 1 8 7 7", ":41", "38.5", ":45", ":77", "Add 1|Add 2");
            // With rows1 present, the rows2 item and the Footer are expected to be absent.
            Assert.DoesNotContain("T9", text);
            Assert.DoesNotContain("Ciao", text);
        }

        [Fact]
        public void GoodsConsume_Rows2AlonePrintsThroughTheTimedTemplate()
        {
            // Without rows1, the rows2 row is printed and the Footer appears.
            Shows(Print(new GoodsConsume(), "{" + Head + Sale + "'rows2':[{'Code':'T9','Name':'Spa','Qty':1,'yPrice':60,'Price':50,'Sum':50}]}"),
                "T9 Spa 1 60 50 50", "V9002", "B2002", ":41", ":45", "Ciao");
        }

        [Fact]
        public void QuickConsume_PrintsTheSale()
        {
            // Amounts here are numbers rather than strings, yet 12.5 must still appear as written.
            Shows(Print(new QuickConsume(), "{" + Head + "'Money':12.5,'Point':860,'TotalMoney':33.3,'DiscountMoney':4.5,'TotalPoint':71}"),
                "Slip", "V9002", "Wu", "12.5", "860", "33.3", "4.5", ":71", "M8", "B2002", "Add 1|Add 2", "Ciao");
        }

        [Fact]
        public void RechargeCount_PrintsTheRenewal_AddressSplitAtBar()
        {
            // This slip is expected to replace the address bar with a newline.
            Shows(Print(new RechargeCount(), "{" + Head + "'Point':'10','TotalMoney':'99','TotalNum':'25'}"),
                "Shop", "V9002", "Wu", ":10", ":99", ":25", "R8", "B2002", "Slip", "Ciao", "Add 1\nAdd 2");
        }

        [Fact]
        public void RechargeMoney_PrintsTheTopUp()
        {
            Shows(Print(new RechargeMoney(), "{" + Head + "'Money':'300','Point':'30','AddMoney':512,'NewMoney':542,'AddPoint':'61'}"),
                "Shop", "V9002", "Wu", ":300", ":30", "512", "542", ":61", "M8", "B2002", "Add 1|Add 2", "Ciao");
        }

        [Fact]
        public void ReturnGoods_PrintsReturnedItems()
        {
            // Return rows leave out Code and yPrice, so the first row reads Tea 2 9.5 19.
            Shows(Print(new ReturnGoods(), "{" + Head + "'Money':'12.5','Point':'860','TotalMoney':'33','DiscountMoney':'4.5','rows':[{'Code':'G1','Name':'Tea','Qty':2,'yPrice':10,'Price':9.5,'Sum':19},{'Code':'G2','Name':'Rice','Qty':1,'yPrice':8,'Price':7,'Sum':7}]}"),
                "Tea 2 9.5 19", "Rice 1 7 7", "V9002", "Wu", "12.5", "860", ":33", "4.5", "M8", "B2002", "Slip", "Ciao", "Add 1\nAdd 2");
        }

        [Fact]
        public void Balance_PrintsTheChange_AlsoWithoutAPoint()
        {
            Shows(Print(new Balance(), "{" + Head + "'Money':'512','Point':'860','ChangeMoney':'20','PointCount':'200'}"),
                "V9002", "Wu", ":200", ":20", "512", "860", "M8", "B2002", "Slip", "Add 1|Add 2", "Ciao");
            // Point is left out, and the slip must still print its other fields.
            Shows(Print(new Balance(), "{" + Head + "'Money':'512','ChangeMoney':'20','PointCount':'200'}"), "V9002", ":200", "512");
        }
    }
}
