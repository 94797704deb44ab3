// Working replacement of the host program's shared library: where the templates lie.
using System;
using System.IO;

namespace BrisaTecUtil.Print
{
    public class PrintUtil
    {
        /// <summary>
        /// The path of &lt;folder&gt;/&lt;name&gt;.frx beside the executable.
        /// </summary>
        public static string GetTemplate(string name, string folder)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, name + ".frx");
        }
    }
}
