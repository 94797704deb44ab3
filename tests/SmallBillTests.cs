/*
 * Runs each receipt job with single-quoted JSON and checks the printed PDF text. Every request
 * starts with the fields in Head, so each test can expect the bill code, card, master, remark and
 * footer, and the 14-digit CreateTime printed as a date and time. Values expected as ':value' must
 * follow a colon.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PriteRio.SmallBill;
using Xunit;
using static Tests.Printer;

namespace Tests
{
    public class SmallBillTests
    {
        /// <summary>
        /// The trailing comma lets each test append its own fields before the closing brace.
        /// </summary>
        const string Head = "'BillCode':'B1001','ShopTitle':'Shop','PrintTitle':'Slip','CreateTime':'20240105093012','CardID':'V8001','CardName':'Li','Footer':'Bye','Remark':'R9','MasterName':'M7',";
        /// <summary>
        /// One goods line; its Sum of 19 is Qty 2 times Price 9.5.
        /// </summary>
        const string Row = "{'Code':'G1','Name':'Tea','Qty':2,'yPrice':10,'Price':9.5,'Sum':19}";

        [Fact]
        public void Exchange_PrintsGiftsAndTheirPointTotal_AlsoWithoutAPoint()
        {
            // No total is in the JSON, yet ':420' must print, which matches 300 plus 120 from the
            // rows.
            string text = Print(new Exchange(), "{" + Head + "'Contact':'T1','Money':'12.5','Point':'860','rows':[{'GiftName':'Cup','ExcNum':2,'ExcPoint':150,'Sum':300},{'GiftName':'Pen','ExcNum':3,'ExcPoint':40,'Sum':120}]}");
            Shows(text, "Cup 2 150 300", "Pen 3 40 120", "V8001", "12.5", "860", "B1001", "2024-01-05 09:30:12", ":420", "T1", "Bye");
            // Without 'Point' the job still prints, and the single row's 300 is the total.
            Shows(Print(new Exchange(), "{" + Head + "'Contact':'T1','Money':'12.5','rows':[{'GiftName':'Cup','ExcNum':2,'ExcPoint':150,'Sum':300}]}"), "Cup 2 150 300", ":300");
        }

        [Fact]
        public void GoodsConsume_PrintsRowsAndTotals_ContactSplitAtBar()
        {
            string text = Print(new GoodsConsume(), "{" + Head + "'Contact':'Tel 1|Tel 2','Money':'12.5','Point':'860','PayPoint':'3.3','DiscountMoney':'4.5','TotalMoney':'33.3','PayUnion':'6.6','PayMoney':'28.5','PayCash':'22.5','DiscountPercent':'95','TotalPoint':'71','rows1':[" + Row + ",{'Code':'G2','Name':'Rice','Qty':1,'yPrice':8,'Price':7,'Sum':7}]}");
            // Shows drops spaces from the expected text too, so 'Tel 1|Tel 2' must print as Tel1
            // and Tel2 on two lines, with the bar turned into a line break.
            Shows(text, "G1 Tea 2 10 9.5 19", "G2 Rice 1 8 7 7", "M7", "Li", "12.5", "860", "3.3", "4.5", "33.3", "6.6", "28.5", "22.5", ":95", "V8001", ":71", "B1001", "2024-01-05 09:30:12", "Tel 1\nTel 2", "Bye");
        }

        [Fact]
        public void GoodsConsume_PrintsTheFirstRowListThatHasRows()
        {
            // rows1 is empty, so the first list with rows, rows3, prints with its StartTime and
            // EndTime, and rows4 is left out.
            string text = Print(new GoodsConsume(), "{" + Head + "'Contact':'T1','rows1':[],'rows3':[{'Code':'G3','Name':'Spa','Qty':1,'yPrice':60,'Price':50,'Sum':50,'StartTime':1000,'EndTime':2000}],'rows4':[{'Code':'G4','Name':'Gym','Qty':1,'yPrice':5,'Price':5,'Sum':5}]}");
            Shows(text, "G3 Spa 1 60 50 50 1000 2000");
            Assert.DoesNotContain("G4", text);
        }

        [Fact]
        public void GoodsConsumeAndQuickConsume_OnBrokenJson_ShowAMessageAndPrintNothing()
        {
            List<string> goods = null, quick = null;
            // Both jobs run inside one Print with a five-second wait; the JSON lacks its closing
            // brace.
            Assert.Null(Print(() =>
            {
                goods = Answer(DialogResult.OK, () => new GoodsConsume().DoIt("{'CardID':'V1'"));
                quick = Answer(DialogResult.OK, () => new QuickConsume().DoIt("{'CardID':'V1'"));
            }, 5));
            // Each job shows a box whose text holds this message.
            Assert.Contains(goods, b => b.Contains("json字符串错误"));
            Assert.Contains(quick, b => b.Contains("json字符串错误"));
        }

        [Fact]
        public void QuickConsume_PrintsTheSale()
        {
            // Money, Point, TotalMoney and DiscountMoney come as JSON numbers here, not strings.
            Shows(Print(new QuickConsume(), "{" + Head + "'Contact':'T1','Money':12.5,'Point':860,'TotalMoney':33.3,'DiscountMoney':4.5,'TotalPoint':71}"),
                "Shop", "V8001", "Li", "12.5", "860", "33.3", "4.5", ":71", "M7", "B1001", "2024-01-05 09:30:12", "Slip", "T1", "Bye");
        }

        [Fact]
        public void RechargeCount_PrintsTheRenewal_AlsoWithoutATime()
        {
            Shows(Print(new RechargeCount(), "{" + Head + "'Contact':'T1','Point':'10','TotalMoney':'99.9','TotalNum':'25'}"),
                "Shop", "V8001", "Li", ":10", "99.9", ":25", "R9", "B1001", "2024-01-05 09:30:12", "Slip", "T1", "Bye");
            // With CreateTime removed from Head the job must still print.
            Shows(Print(new RechargeCount(), "{" + Head.Replace("'CreateTime':'20240105093012',", "") + "'Contact':'T1','Point':'10','TotalMoney':'99.9','TotalNum':'25'}"), "V8001", "99.9");
        }

        [Fact]
        public void RechargeMoney_PrintsTheTopUp()
        {
            // ':Li' expects the card name right after a colon, and ':30' the GiveMoney.
            Shows(Print(new RechargeMoney(), "{" + Head + "'Contact':'T1','Money':'512','Point':'860','PayMoney':'300','GiveMoney':'30'}"),
                "Shop", "V8001", ":Li", "512", "860", "300", ":30", "R9", "B1001", "2024-01-05 09:30:12", "Slip", "T1", "Bye");
        }

        [Fact]
        public void ReturnGoods_PrintsReturnedItems()
        {
            // GoodsType leads each returned line; each Sum equals Qty times Price.
            Shows(Print(new ReturnGoods(), "{" + Head + "'Contact':'T1','Money':'12.5','Point':'860','DiscountMoney':'4.5','TotalMoney':'33.3','rows':[{'GoodsType':1,'GoodsName':'Tea','Qty':2,'Price':9.5,'Sum':19},{'GoodsType':2,'GoodsName':'Rice','Qty':1,'Price':7,'Sum':7}]}"),
                "1 Tea 2 9.5 19", "2 Rice 1 7 7", "M7", "Li", "12.5", "860", "4.5", "33.3", "B1001", "V8001", "T1", "Bye");
        }
    }
}
