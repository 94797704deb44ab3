/*
 * Shows the raw JSON payload in a message box instead of printing anything.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using FastReport;
using BrisaTecUtil;
namespace PriteRio.BigBill
{
    public class TestPrint : IDoIt
    {
        public void DoIt(string json)
        {
            MessageBox.Show(json);
        }
    }
}
