/*
 * Holds workbook data as nested lists: a book of sheets, each sheet of tables, and each table of
 * column names plus rows of untyped cell values.
 */
using System.Collections.Generic;

namespace Calvirix.Hipaa.App.Def
{
    public class HipaaBook
    {
        public List<HipaaSheet> WorkSheets { get; } = new List<HipaaSheet>();
    }
    public class HipaaSheet
    {
        public List<HipaaTable> Tables { get; } = new List<HipaaTable>();
    }
    public class HipaaTable
    {
        public List<string> Columns { get; } = new List<string>();
        public List<ObjectRow> Rows { get; } = new List<ObjectRow>();
    }
    public class ObjectRow
    {
        public List<object> Cells { get; } = new List<object>();
    }
}
