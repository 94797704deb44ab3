using System;
using System.IO;
using System.Text;
using BrisaTecUtil;

namespace PrintHost
{
    /// <summary>
    /// The host's part: PrintHost.exe "Namespace.Class, Assembly" request.json
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            IDoIt job = (IDoIt)Activator.CreateInstance(Type.GetType(args[0], true));
            job.DoIt(File.ReadAllText(args[1], Encoding.UTF8));
        }
    }
}
