using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrisaTecUtil;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a job as the host does and reads back what the default printer (cups-pdf) wrote to ~/PDF.
    /// </summary>
    static class Printer
    {
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// The text of the PDF the job printed, spaces removed and lines kept; null when it printed
        /// nothing within the wait.
        /// </summary>
        public static string Print(Action job, int seconds = 30)
        {
            HashSet<string> before = new HashSet<string>(Pdfs());
            job();
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(250))
            {
                string pdf = Pdfs().FirstOrDefault(f => !before.Contains(f));
                if (pdf == null)
                {
                    continue;
                }
                // A PDF still being written does not read yet.
                Process p = Process.Start(new ProcessStartInfo("pdftotext", "-q -raw \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode == 0 && text.Trim().Length > 0)
                {
                    return text.Replace(" ", "");
                }
            }
            return null;
        }

        public static string Print(IDoIt job, string json)
        {
            string text = Print(() => job.DoIt(json));
            Assert.NotNull(text);
            return text;
        }

        /// <summary>
        /// Each value printed; a value with spaces must stand on one line.
        /// </summary>
        public static void Shows(string text, params string[] values)
        {
            foreach (string value in values)
            {
                Assert.Contains(value.Replace(" ", ""), text);
            }
        }

        static string[] Pdfs()
        {
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.pdf") : new string[0];
        }

        /// <summary>
        /// Answers each message box or dialog the job opens with the given result, and returns the
        /// strings each one held.
        /// </summary>
        public static List<string> Answer(DialogResult result, Action job)
        {
            List<string> seen = new List<string>();
            EventHandler idle = (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    seen.Add(form.Text + string.Join("\n", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
                    form.DialogResult = result;
                }
            };
            Application.Idle += idle;
            try
            {
                job();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return seen;
        }
    }
}
