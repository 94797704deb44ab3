/*
 * Picks the printer for two receipt kinds by reading a saved printer name from an XML file beside
 * the executable and keeping it only if that exact name is among the installed printers. Otherwise
 * it uses the printer a new PrintDocument reports as default. CheckPrinterInstall runs this for
 * the small receipt and shows a message box when even the chosen name is not installed. No state
 * is shared beyond the two settings file paths.
 */
using System;
using System.Drawing.Printing;
using BrisaTecUtil.Print;
using System.IO;
using System.Windows.Forms;

namespace PriteRio
{
    /// <summary>
    /// Resolves which installed printer to use from the XML settings files beside the executable.
    /// </summary>
    public class ChoosePrinter
    {
        static readonly string PrintA4Path = AppDomain.CurrentDomain.BaseDirectory + "PrinterA4.xml";

        static readonly string PrintXpPath = AppDomain.CurrentDomain.BaseDirectory + "PrinterXP.xml";

        public static  string GetDefaultPrinter()
        {
            PrintDocument pd = new PrintDocument();            
            return pd.PrinterSettings.PrinterName;
           
       }
       
         public static bool CheckPrinterExist(string  name)
         {
             foreach (String sPrinter in PrinterSettings.InstalledPrinters)
             {
                 // String equality here is ordinal and case-sensitive, so a saved name differing
                 // only in case counts as not installed; with no installed printers the loop is
                 // skipped and the result is false.
                 if (sPrinter==name)
                 {
                     return true;
                 }
             }
             return false;
         }

         /// <summary>
         /// GetPrinterName falls back to the default printer, so this check fails only when that
         /// printer is not installed either.
         /// </summary>
         public static bool  CheckPrinterInstall()
         {
            
             string name = GetPrinterName("SmallBill");
             if (name != null && CheckPrinterExist(name))
             {
                 return true;
             }
             else
             {
                 System.Windows.Forms.MessageBox.Show("找不到打印机，根据您的设置，无法找到安装的打印机！");
                 return false;
             }
         }
        /// <summary>
        /// 获取打印机名称
        /// </summary>
         public static string  GetPrinterName(string pt)
         {
             string Pname = null;
             // Any kind other than "BigBill" or "SmallBill" leaves Pname null and goes straight to
             // the default printer.
             switch (pt)
             {
                 case "BigBill":
                     {
                         if (File.Exists(PrintA4Path))
                         {
                             // The settings file is read again on every call, so edits to it apply
                             // to the next lookup.
                             PrinterA4 a4 = (PrinterA4)XmlUtil.Deserialize(typeof(PrinterA4), XmlUtil.Read(PrintA4Path));
                             // A saved printer that is no longer installed is ignored rather than
                             // returned, so the default printer is used instead.
                             if (CheckPrinterExist(a4.PName))
                             {
                                 Pname = a4.PName;
                             }
                         }
                     }
                     break;
                 case "SmallBill":
                     {
                         if (File.Exists(PrintXpPath))
                         {
                             PrinterXiaoPiao xiaopiao = (PrinterXiaoPiao)XmlUtil.Deserialize(typeof(PrinterXiaoPiao), XmlUtil.Read(PrintXpPath));
                             if (CheckPrinterExist(xiaopiao.PName))
                             {
                                 Pname = xiaopiao.PName;
                             }
                         }
                     }
                     break;
             }
             if (Pname != null)
             {
                 return Pname;
             }
             PrintDocument pd = new PrintDocument();
             return pd.PrinterSettings.PrinterName;
         }
    }
}
