/*
 * Command-line entry that builds a one-table book from the output path, row count and
 * comma-separated column arguments, then writes it while printing progress.
 */
using System;
using System.Threading;
using Calvirix.Hipaa.App.Def;

namespace Calvirix.Hipaa.App.Hipaa2ExcelWF
{
    internal class Program : IProgress<int>
    {
        static void Main(string[] args)
        {
            var book = new HipaaBook { WorkSheets = { new HipaaSheet { Tables = { new HipaaTable() } } } };
            book.WorkSheets[0].Tables[0].Columns.AddRange(args[2].Split(','));
            ExcelFile.AddExtraRows(book, int.Parse(args[1]));
            var cancel = new CancellationTokenSource();
            // Setting e.Cancel keeps the process alive, so Ctrl+C cancels the token instead of
            // ending the program.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; cancel.Cancel(); };
            ExcelFile.WriteAsync(book, args[0], args[0].EndsWith(".xlsx"), new Program(), cancel.Token);
            Console.WriteLine(" of " + ExcelFile.Count(book));
        }
        public void Report(int value)
        {
            // The carriage return makes each count overwrite the previous one.
            Console.Write("\r" + value + " rows written");
        }
    }
}
