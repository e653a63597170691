using System.Collections.Generic;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// A table's text before it is drawn: title, column names, the header row and the data rows.
    /// </summary>
    public class Table
    {
        public readonly string Title;
        public readonly string[] Columns;
        public readonly string[] SubColumns;
        public readonly List<string[]> Rows = new List<string[]>();

        public Table(string title, string[] columns, string[] subColumns)
        {
            Title = title;
            Columns = columns;
            SubColumns = subColumns;
        }

        public void AddRow(string[] row) => Rows.Add(row);
    }
}
