/*
 * Tests ExcelFile against a book whose first table has two columns and no rows and whose second
 * table holds one empty row. The class is its own progress reporter and keeps the last value.
 */
using System;
using System.Threading;
using Calvirix.Hipaa.App.Def;
using NPOI.SS.UserModel;
using Xunit;

namespace Calvirix.Hipaa.App.Hipaa2ExcelWF
{
    public class ExcelFileTests : IProgress<int>
    {
        HipaaBook book = new HipaaBook { WorkSheets = { new HipaaSheet { Tables = { new HipaaTable { Columns = { "A", "B" } }, new HipaaTable { Rows = { new ObjectRow() } } } } } };
        int last;
        void IProgress<int>.Report(int value) => last = value;
        [Fact]
        public void AddsSampleRowsAndCounts()
        {
            ExcelFile.AddExtraRows(book, 3);
            Assert.Equal("Cell2 - 1", book.WorkSheets[0].Tables[0].Rows[2].Cells[1]);
            // The three added rows plus the second table's empty row give the expected count of 4.
            Assert.Equal(4UL, ExcelFile.Count(book));
        }
        [Theory, InlineData(true), InlineData(false)]
        public void WritesWithProgressAndCancel(bool xlsx)
        {
            ExcelFile.AddExtraRows(book, 2);
            var file = xlsx + ".book";
            ExcelFile.Write(book, file, xlsx);
            Assert.Equal("Cell1 - 1", WorkbookFactory.Create(file).GetSheetAt(0).GetRow(1).GetCell(1).StringCellValue);
            ExcelFile.WriteAsync(book, file, xlsx, this, default);
            // The two added rows plus the existing empty row make three rows, so the last report
            // is 3.
            Assert.Equal(3, last);
            // A token that is already cancelled is expected to stop the write with
            // OperationCanceledException.
            Assert.Throws<OperationCanceledException>(() => ExcelFile.WriteAsync(book, file, xlsx, this, new CancellationToken(true)));
        }
    }
}
