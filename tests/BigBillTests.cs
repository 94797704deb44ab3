/*
 * Runs each A4 report job the way the host does, with single-quoted JSON, and checks the text of
 * the PDF the default printer writes. Each list test feeds two rows and expects each row's values,
 * in the order given, side by side on one line of the PDF, since Print and Shows both drop spaces.
 * Tests whose JSON has a 'total' also expect that number right after a colon. TestPrint and payLog
 * open dialogs, so they run inside Answer, which clicks them and keeps their strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PriteRio.BigBill;
using Xunit;
using static Tests.Printer;

namespace Tests
{
    public class BigBillTests
    {
        [Fact]
        public void TestPrint_ShowsTheJsonAndPrintsNothing()
        {
            List<string> boxes = null;
            // Answer runs inside Print, so the dialog is clicked while Print waits; five seconds
            // is only how long to wait for a PDF that should not appear, and null means none did.
            string text = Print(() => boxes = Answer(DialogResult.OK, () => new TestPrint().DoIt("{'CardID':'V1'}")), 5);
            Assert.Null(text);
            // At least one dialog's title or string fields hold the JSON exactly as it was passed
            // in.
            Assert.Contains(boxes, b => b.Contains("{'CardID':'V1'}"));
        }

        [Fact]
        public void PayLog_PrintsAfterOkAndNothingOnCancel()
        {
            string json = "[{'CardID':'V301','CardName':'Li','CreateTime':'2024-01-05','PayMoney':'50','Remark':'R1','ShopId':'S1','MasterId':'M1'},{'CardID':'V302','CardName':'Wu','CreateTime':'2024-01-06','PayMoney':'80','Remark':'R2','ShopId':'S2','MasterId':'M2'}]";
            // Cancel on the job's dialog must leave no PDF within five seconds.
            Assert.Null(Print(() => Answer(DialogResult.Cancel, () => new payLog().DoIt(json)), 5));
            List<string> dialogs = null;
            // With OK the default thirty-second wait applies, because a PDF is expected this time.
            string text = Print(() => dialogs = Answer(DialogResult.OK, () => new payLog().DoIt(json)));
            Assert.NotEmpty(dialogs);
            Shows(text, "V301 Li 2024-01-05 50 R1 S1 M1", "V302 Wu 2024-01-06 80 R2 S2 M2");
        }
        [Fact]
        public void AppropriationsList_PrintsEachBatch()
        {
            // JSON numbers print as written: 12.5 stays 12.5 and 7 prints as 7, not 7.0; the
            // 'total' of 2 is not checked.
            Shows(Print(new AppropriationsList(), "{'rows':[{'BatchCode':'P01','GoodsName':'Tea','GoodsCode':'G01','Number':3,'GoodsPrice':12.5},{'BatchCode':'P02','GoodsName':'Rice','GoodsCode':'G02','Number':4,'GoodsPrice':7}],'total':2}"),
                "P01 Tea G01 3 12.5", "P02 Rice G02 4 7");
        }

        [Fact]
        public void JcxfmxList_PrintsEachRow()
        {
            // Number 2.5 checks that a fraction survives, and the lower-case 'masterName' key must
            // still reach the last column.
            Shows(Print(new JcxfmxList(), "{'rows':[{'BillCode':'B1','CardID':'V1','CardName':'Li','GoodsCode':'G1','GoodsName':'Tea','Number':2.5,'CreateTime':'2024-01-05','ShopName':'S1','masterName':'M1'},{'BillCode':'B2','CardID':'V2','CardName':'Wu','GoodsCode':'G2','GoodsName':'Rice','Number':1,'CreateTime':'2024-01-06','ShopName':'S2','masterName':'M2'}]}"),
                "B1 V1 Li G1 Tea 2.5 2024-01-05 S1 M1", "B2 V2 Wu G2 Rice 1 2024-01-06 S2 M2");
        }

        [Fact]
        public void JsxfmxList_PrintsEachRow()
        {
            // The values are all strings except Number, and TotalMoney and DiscountPrice sit
            // between Number and CreateTime in the printed row.
            Shows(Print(new JsxfmxList(), "{'rows':[{'BillCode':'B1','CardID':'V1','CardName':'Li','GoodsCode':'G1','GoodsName':'Tea','Number':2,'TotalMoney':'20','DiscountPrice':'9.5','CreateTime':'2024-01-05','ShopName':'S1','masterName':'M1'},{'BillCode':'B2','CardID':'V2','CardName':'Wu','GoodsCode':'G2','GoodsName':'Rice','Number':1,'TotalMoney':'8','DiscountPrice':'7','CreateTime':'2024-01-06','ShopName':'S2','masterName':'M2'}]}"),
                "B1 V1 Li G1 Tea 2 20 9.5 2024-01-05 S1 M1", "B2 V2 Wu G2 Rice 1 8 7 2024-01-06 S2 M2");
        }

        [Fact]
        public void MemGiftList_PrintsRowsAndTotal()
        {
            // ':37' expects the 'total' of 37 printed right after a colon, apart from the rows;
            // 'Id' leads each row.
            Shows(Print(new MemGiftList(), "{'rows':[{'Id':1,'CardID':'V1','CardName':'Li','BillCode':'B1','ExcNum':'2','ExcPoint':'300','createtime':'2024-01-05','MasterName':'M1','ShopName':'S1'},{'Id':2,'CardID':'V2','CardName':'Wu','BillCode':'B2','ExcNum':'1','ExcPoint':'80','createtime':'2024-01-06','MasterName':'M2','ShopName':'S2'}],'total':37}"),
                "1 V1 Li B1 2 300 2024-01-05 M1 S1", "2 V2 Wu B2 1 80 2024-01-06 M2 S2", ":37");
        }

        [Fact]
        public void MemLossList_PrintsRowsAndTotal()
        {
            // Eleven values per row, with TotalBuy a JSON number among strings, must all stand on
            // one printed line.
            Shows(Print(new MemLossList(), "{'rows':[{'Id':1,'CardID':'V1','CardName':'Li','Sex':'M','Mobile':'1380','BirthDay':'1990-01-02','levelName':'Gold','TotalBuy':3,'shopname':'S1','state':'on','MaxTime':'45'},{'Id':2,'CardID':'V2','CardName':'Wu','Sex':'F','Mobile':'1390','BirthDay':'1991-03-04','levelName':'Blue','TotalBuy':5,'shopname':'S2','state':'no','MaxTime':'60'}],'total':37}"),
                "1 V1 Li M 1380 1990-01-02 Gold 3 S1 on 45", "2 V2 Wu F 1390 1991-03-04 Blue 5 S2 no 60", ":37");
        }

        [Fact]
        public void MemPayCountList_PrintsRowsAndTotal()
        {
            // TotalMoney 99.5 and 50 are JSON numbers; the second must print as 50.
            Shows(Print(new MemPayCountList(), "{'rows':[{'CardID':'V1','CardName':'Li','TotalNum':10,'TotalMoney':99.5,'createtime':'2024-01-05','Remark':'R1','ShopName':'S1','masterName':'M1'},{'CardID':'V2','CardName':'Wu','TotalNum':5,'TotalMoney':50,'createtime':'2024-01-06','Remark':'R2','ShopName':'S2','masterName':'M2'}],'total':37}"),
                "V1 Li 10 99.5 2024-01-05 R1 S1 M1", "V2 Wu 5 50 2024-01-06 R2 S2 M2", ":37");
        }

        [Fact]
        public void MempayList_PrintsRowsAndTotal()
        {
            // Same order as payLog's rows, but with ShopName and masterName in place of ShopId and
            // MasterId, and with a total.
            Shows(Print(new MempayList(), "{'rows':[{'CardID':'V1','CardName':'Li','createtime':'2024-01-05','PayMoney':'100','Remark':'R1','ShopName':'S1','masterName':'M1'},{'CardID':'V2','CardName':'Wu','createtime':'2024-01-06','PayMoney':'200','Remark':'R2','ShopName':'S2','masterName':'M2'}],'total':37}"),
                "V1 Li 2024-01-05 100 R1 S1 M1", "V2 Wu 2024-01-06 200 R2 S2 M2", ":37");
        }

        [Fact]
        public void MemPointsChangeList_PrintsEachRow()
        {
            // Change keeps its sign, so '-30' prints with the minus; no total is given or checked.
            Shows(Print(new MemPointsChangeList(), "{'rows':[{'Id':1,'CardID':'V1','CardName':'Li','createtime':'2024-01-05','Change':'-30','ChangeInfo':'B1','ShopName':'S1','masterName':'M1'},{'Id':2,'CardID':'V2','CardName':'Wu','createtime':'2024-01-06','Change':'45','ChangeInfo':'B2','ShopName':'S2','masterName':'M2'}]}"),
                "1 V1 Li 2024-01-05 -30 B1 S1 M1", "2 V2 Wu 2024-01-06 45 B2 S2 M2");
        }

        [Fact]
        public void MemYueTongji_PrintsRowsAndTotal()
        {
            // Same fields as MemPointsChangeList in another order, with createtime after ShopName,
            // plus a total.
            Shows(Print(new MemYueTongji(), "{'rows':[{'Id':1,'CardID':'V1','CardName':'Li','Change':'-30','ChangeInfo':'B1','ShopName':'S1','createtime':'2024-01-05','masterName':'M1'},{'Id':2,'CardID':'V2','CardName':'Wu','Change':'45','ChangeInfo':'B2','ShopName':'S2','createtime':'2024-01-06','masterName':'M2'}],'total':37}"),
                "1 V1 Li -30 B1 S1 2024-01-05 M1", "2 V2 Wu 45 B2 S2 2024-01-06 M2", ":37");
        }

        [Fact]
        public void MemberPrint_PrintsRowsAndTotal()
        {
            // Six values per row and a total; 'Id' is a JSON number and prints as 1 and 2.
            Shows(Print(new MemberPrint(), "{'rows':[{'Id':1,'CardID':'V1','CardName':'Li','TotalNum':3,'TotalMoney':99.5,'createtime':'2024-01-05'},{'Id':2,'CardID':'V2','CardName':'Wu','TotalNum':4,'TotalMoney':20,'createtime':'2024-01-06'}],'total':37}"),
                "1 V1 Li 3 99.5 2024-01-05", "2 V2 Wu 4 20 2024-01-06", ":37");
        }

        [Fact]
        public void StockIn_PrintsEachGoodsLine()
        {
            // The goods lines come under the key 'rowss', not 'rows'; Money 37.5 is 3 times 12.5
            // and 28 is 4 times 7, but only what is printed is checked.
            Shows(Print(new StockIn(), "{'rowss':[{'Id':1,'GoodsID':'G1','GoodsName':'Tea','Qty':3,'Price':12.5,'Money':37.5},{'Id':2,'GoodsID':'G2','GoodsName':'Rice','Qty':4,'Price':7,'Money':28}]}"),
                "1 G1 Tea 3 12.5 37.5", "2 G2 Rice 4 7 28");
        }

        [Fact]
        public void CpxftjList_PrintsEachRow()
        {
            // Eleven string values per row, with Profit between TotalMoney and CreateTime.
            Shows(Print(new cpxftjList(), "{'rows':[{'BillCode':'B1','CardID':'V1','CardName':'Li','PayPoint':'5','PayCash':'10','PayMoney':'15','TotalMoney':'20','Profit':'3','CreateTime':'2024-01-05','ShopName':'S1','masterName':'M1'},{'BillCode':'B2','CardID':'V2','CardName':'Wu','PayPoint':'6','PayCash':'11','PayMoney':'16','TotalMoney':'21','Profit':'4','CreateTime':'2024-01-06','ShopName':'S2','masterName':'M2'}]}"),
                "B1 V1 Li 5 10 15 20 3 2024-01-05 S1 M1", "B2 V2 Wu 6 11 16 21 4 2024-01-06 S2 M2");
        }

        [Fact]
        public void KsxftsList_PrintsEachRow()
        {
            // Like cpxftjList's rows without Profit.
            Shows(Print(new ksxftsList(), "{'rows':[{'BillCode':'B1','CardID':'V1','CardName':'Li','PayPoint':'5','PayCash':'10','PayMoney':'15','TotalMoney':'20','CreateTime':'2024-01-05','ShopName':'S1','masterName':'M1'},{'BillCode':'B2','CardID':'V2','CardName':'Wu','PayPoint':'6','PayCash':'11','PayMoney':'16','TotalMoney':'21','CreateTime':'2024-01-06','ShopName':'S2','masterName':'M2'}]}"),
                "B1 V1 Li 5 10 15 20 2024-01-05 S1 M1", "B2 V2 Wu 6 11 16 21 2024-01-06 S2 M2");
        }

        [Fact]
        public void PtchxfmxList_PrintsEachRow()
        {
            // Here CreateTime comes last, after masterName, and DiscountPrice, Number and
            // TotalMoney are JSON numbers.
            Shows(Print(new ptchxfmxList(), "{'rows':[{'BillCode':'B1','CardID':'V1','CardName':'Li','GoodsCode':'G1','GoodsName':'Tea','DiscountPrice':9.5,'Number':2,'TotalMoney':19,'ShopName':'S1','masterName':'M1','CreateTime':'2024-01-05'},{'BillCode':'B2','CardID':'V2','CardName':'Wu','GoodsCode':'G2','GoodsName':'Rice','DiscountPrice':7,'Number':1,'TotalMoney':7,'ShopName':'S2','masterName':'M2','CreateTime':'2024-01-06'}]}"),
                "B1 V1 Li G1 Tea 9.5 2 19 S1 M1 2024-01-05", "B2 V2 Wu G2 Rice 7 1 7 S2 M2 2024-01-06");
        }
    }
}
