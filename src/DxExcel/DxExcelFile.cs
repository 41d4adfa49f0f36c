/*
 * Writes a HipaaBook to an Excel file through NPOI. DxExcelFile forwards to DxExcelFileAsync with
 * no progress reporter and a token that is never cancelled. Each sheet's tables are flattened into
 * one run of rows, and the file is saved only after every row is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Calvirix.Hipaa.App.Def;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Calvirix.Hipaa.App.DxExcel
{
    public enum ExcelOutputFormat { Xlsx, Xls }
    public interface IExcel
    {
        void Write(HipaaBook book, string outfile, ExcelOutputFormat format);
    }
    public class DxExcelFile : IExcel
    {
        public void Write(HipaaBook book, string outfile, ExcelOutputFormat format)
        {
            new DxExcelFileAsync(null, default).WriteAsync(book, outfile, format);
        }
    }
    public class DxExcelFileAsync
    {
        IProgress<int> progress;
        CancellationToken token;
        public DxExcelFileAsync(IProgress<int> progress, CancellationToken token)
        {
            this.progress = progress;
            this.token = token;
        }
        public void WriteAsync(HipaaBook book, string outfile, ExcelOutputFormat format)
        {
            // Xlsx selects XSSF, and Xls selects HSSF.
            IWorkbook workbook = format == ExcelOutputFormat.Xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            int written = 0;
            foreach (HipaaSheet hipaaSheet in book.WorkSheets)
            {
                ISheet sheet = workbook.CreateSheet();
                foreach (ObjectRow objectRow in hipaaSheet.Tables.SelectMany(table => table.Rows))
                {
                    // The check runs before each row, and the file is created only after the
                    // loops, so a cancelled write leaves no new file.
                    token.ThrowIfCancellationRequested();
                    // The sheet is new, so PhysicalNumberOfRows is the next free index, and rows
                    // from all tables stack from row 0 without gaps.
                    IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows);
                    foreach (object cell in objectRow.Cells)
                    {
                        row.CreateCell(row.Cells.Count).SetCellValue(Convert.ToString(cell));
                    }
                    // The count runs across all sheets, so two sheets of three rows report 1
                    // through 6.
                    progress?.Report(++written);
                }
            }
            using (var stream = File.Create(outfile))
            {
                workbook.Write(stream);
            }
        }
    }
}
