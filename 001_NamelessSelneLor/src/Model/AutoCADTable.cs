/*
 * Turns a Table of strings into an AutoCAD table entity. Draw sizes the grid and fills it through
 * AddData. It then calls SetCellRange, SetRowHeight and SetColumnWidth in that order, lays the
 * table out and appends it to the drawing. The virtual steps all work on EntTable, which is set
 * only inside Draw, so they must not be called before it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// Draws a Table as an AutoCAD table: the title row, the header row (SubColumns), then the data
    /// rows. Subclasses set the merges, heights and widths.
    /// </summary>
    public class AutoCADTable
    {
        public class TableStyleOptions
        {
            public double TextSize;
        }

        public readonly Table Data;
        public readonly TableStyleOptions Tab_Style;
        /// <summary>
        /// Null until Draw runs; each Draw replaces it with a new entity.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Table EntTable;

        public AutoCADTable(Table data, double textSize)
        {
            Data = data;
            Tab_Style = new TableStyleOptions { TextSize = textSize };
        }

        /// <summary>
        /// The title spans the whole first row.
        /// </summary>
        public virtual void SetCellRange()
        {
            EntTable.MergeCells(CellRange.Create(EntTable, 0, 0, 0, EntTable.Columns.Count - 1));
        }

        public virtual void SetRowHeight()
        {
            // Every row gets the same height: a text size of 2.5 gives 7.5.
            EntTable.SetRowHeight(3 * Tab_Style.TextSize);
        }

        public virtual void AddData(int rowIndex, int colIndex, string value)
        {
            EntTable.Cells[rowIndex, colIndex].TextString = value;
            EntTable.Cells[rowIndex, colIndex].TextHeight = Tab_Style.TextSize;
        }

        public virtual void SetColumnWidth()
        {
            // Every column gets the same width: a text size of 2.5 gives 50.
            EntTable.SetColumnWidth(20 * Tab_Style.TextSize);
        }

        public ObjectId Draw(Point3d position)
        {
            EntTable = new Autodesk.AutoCAD.DatabaseServices.Table { Position = position };
            // Two rows more than the data: row 0 is the title, row 1 the headers, and data start
            // at row 2. The column count comes from Columns, and SubColumns and every row are
            // indexed up to it, so each needs at least that many entries.
            EntTable.SetSize(Data.Rows.Count + 2, Data.Columns.Length);

            AddData(0, 0, Data.Title);
            for (int c = 0; c < Data.Columns.Length; c++)
                AddData(1, c, Data.SubColumns[c]);
            for (int r = 0; r < Data.Rows.Count; r++)
                for (int c = 0; c < Data.Columns.Length; c++)
                    AddData(r + 2, c, Data.Rows[r][c]);

            SetCellRange();
            SetRowHeight();
            SetColumnWidth();
            // Layout is generated after the merges and sizes are set, so it reflects them.
            EntTable.GenerateLayout();

            // The first returned id is taken as the table's.
            return Drawer.Entity(EntTable)[0];
        }
    }
}
