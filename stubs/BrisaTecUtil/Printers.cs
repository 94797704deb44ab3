// Working replacement of the host program's shared library: what PrinterA4.xml and PrinterXP.xml hold.
namespace BrisaTecUtil.Print
{
    /// <summary>
    /// The A4 printer chosen in PrinterA4.xml.
    /// </summary>
    public class PrinterA4
    {
        public string PName { get; set; }
    }

    /// <summary>
    /// The receipt printer chosen in PrinterXP.xml.
    /// </summary>
    public class PrinterXiaoPiao
    {
        public string PName { get; set; }
    }
}
