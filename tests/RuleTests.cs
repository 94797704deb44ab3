/*
 * Checks two helpers: the date formatter, and the choice of printer from the settings files beside
 * the executable, which falls back to the default printer.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using PriteRio;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        [Fact]
        public void ToDate_FormatsFourteenDigitsOnly()
        {
            // Fourteen digits are read as year, month, day, hour, minute and second, joined with
            // dashes, a space and colons; twelve digits or null give an empty string.
            Assert.Equal("2024-01-05 09:30:12", Extention.ToDate("20240105093012"));
            Assert.Equal("", Extention.ToDate("202401050930"));
            Assert.Equal("", Extention.ToDate(null));
        }

        [Fact]
        public void GetPrinterName_TakesAnInstalledPrinterFromItsFile_ElseTheDefault()
        {
            // The system default printer's name, expected whenever no usable name is set.
            string fallback = new PrintDocument().PrinterSettings.PrinterName;
            string xp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterXP.xml");
            string a4 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterA4.xml");
            try
            {
                Assert.Equal(fallback, ChoosePrinter.GetPrinterName("SmallBill"));
                Assert.Equal(fallback, ChoosePrinter.GetPrinterName("BigBill"));
                // Assumes an installed printer named PDF, so each file's name is taken.
                File.WriteAllText(xp, "<PrinterXiaoPiao><PName>PDF</PName></PrinterXiaoPiao>");
                File.WriteAllText(a4, "<PrinterA4><PName>PDF</PName></PrinterA4>");
                Assert.Equal("PDF", ChoosePrinter.GetPrinterName("SmallBill"));
                Assert.Equal("PDF", ChoosePrinter.GetPrinterName("BigBill"));
                // A name that no installed printer has falls back to the default.
                File.WriteAllText(xp, "<PrinterXiaoPiao><PName>Nowhere</PName></PrinterXiaoPiao>");
                File.WriteAllText(a4, "<PrinterA4><PName>Nowhere</PName></PrinterA4>");
                Assert.Equal(fallback, ChoosePrinter.GetPrinterName("SmallBill"));
                Assert.Equal(fallback, ChoosePrinter.GetPrinterName("BigBill"));
            }
            finally
            {
                // Removed even when an assertion fails, so other tests start without these files.
                File.Delete(xp);
                File.Delete(a4);
            }
        }
    }
}
