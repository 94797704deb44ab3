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
            string text = Print(() => boxes = Answer(DialogResult.OK, () => new TestPrint().DoIt("{'CardID':'V1'}")), 5);
            Assert.Null(text);
            Assert.Contains(boxes, b => b.Contains("{'CardID':'V1'}"));
        }

        [Fact]
        public void PayLog_PrintsAfterOkAndNothingOnCancel()
        {
            string json = "[{'CardID':'V301','CardName':'Li','CreateTime':'2024-01-05','PayMoney':'50','Remark':'R1','ShopId':'S1','MasterId':'M1'},{'CardID':'V302','CardName':'Wu','CreateTime':'2024-01-06','PayMoney':'80','Remark':'R2','ShopId':'S2','MasterId':'M2'}]";
            Assert.Null(Print(() => Answer(DialogResult.Cancel, () => new payLog().DoIt(json)), 5));
            List<string> dialogs = null;
            string text = Print(() => dialogs = Answer(DialogResult.OK, () => new payLog().DoIt(json)));
            Assert.NotEmpty(dialogs);
            Shows(text, "V301 Li 2024-01-05 50 R1 S1 M1", "V302 Wu 2024-01-06 80 R2 S2 M2");
        }
    }
}
