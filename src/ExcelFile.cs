/*
 * Static helpers that pass a HipaaBook to an Excel writer and count or pad its rows. Write and
 * WriteAsync pick the output format from the ExcelXlsx flag: Xlsx when true, Xls otherwise. Count
 * sums the rows of every table on every sheet. AddExtraRows appends generated rows to the first
 * table of the first sheet.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Calvirix.Hipaa.App.Def;
using Calvirix.Hipaa.App.DxExcel;

namespace Calvirix.Hipaa.App.Hipaa2ExcelWF
{
    internal class ExcelFile
    {
        public static List<string> WriteMultipleExcelFile(HipaaBook book, string outfile)
        {
            throw new KeyNotFoundException("To be defined...");
        }
        public static void Write(HipaaBook book, string outfile, bool ExcelXlsx)
        {
            IExcel exceldoc = new DxExcelFile();
            if (ExcelXlsx)
            {
                exceldoc.Write(book, outfile, ExcelOutputFormat.Xlsx);
            }
            else
            {
                exceldoc.Write(book, outfile, ExcelOutputFormat.Xls);
            }
        }
        public static UInt64 Count(HipaaBook book)
        {
            UInt64 rows = 0;
            // The total is kept as UInt64 and each table's int row count is converted before it is
            // added.
            foreach (HipaaSheet sheet in book.WorkSheets)
            {
                foreach (HipaaTable table in sheet.Tables)
                {
                    rows += Convert.ToUInt64(table.Rows.Count);
                }
            }
            return rows;
        }
        public static void AddExtraRows(HipaaBook book, int Count)
        {
            // Nothing is added if the book has no sheets or the first sheet has no tables. A Count
            // of zero or less also adds no rows.
            if (book.WorkSheets.Count > 0)
            {
                HipaaSheet sheet = book.WorkSheets[0];
                if (sheet.Tables.Count > 0)
                {
                    HipaaTable table = sheet.Tables[0];
                    // Each generated row gets one cell per column, so it matches the table's
                    // width.
                    int col = table.Columns.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        var extraRow = new ObjectRow();
                        for (int k = 0; k < col; k++)
                        {
                            // For example, row i=2 and column k=0 gives "Cell2 - 0".
                            extraRow.Cells.Add("Cell" + i.ToString() + " - " + k.ToString());
                        }
                        table.Rows.Add(extraRow);
                    }                    
                }
            }
        }
        public static void WriteAsync(HipaaBook book, string outfile, bool ExcelXlsx, IProgress<int> progress, CancellationToken token)
        {
            // The progress reporter and cancellation token go to the writer's constructor, not to
            // each write call.
            var exceldoc = new DxExcelFileAsync(progress, token);
            if (ExcelXlsx)
            {
                exceldoc.WriteAsync(book, outfile, ExcelOutputFormat.Xlsx);
            }
            else
            {
                exceldoc.WriteAsync(book, outfile, ExcelOutputFormat.Xls);
            }
        }
    }
}
