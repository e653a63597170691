using Autodesk.AutoCAD.DatabaseServices;
using Nameless.SelneLor.Model.CC;

namespace Nameless.SelneLor.Model.Tables
{
    /// <summary>
    /// The construction table of a closed polyline: a row per side from ProcessPolyline, closed by
    /// the area. 003's Table_CC_Aligment is its twin for alignments.
    /// </summary>
    public class Table_CC : AutoCADTable
    {
        public Table_CC(CC_Options opt) : base(CreateTableData(opt), opt.TextSize) { }

        public override void SetCellRange()
        {
            base.SetCellRange();

            // Side over EST and PV, coordinates over Y and X; the one-line headings span both header rows.
            EntTable.MergeCells(CellRange.Create(EntTable, 1, 0, 1, 1));
            EntTable.MergeCells(CellRange.Create(EntTable, 1, 5, 1, 6));
            for (int c = 2; c <= 4; c++)
                EntTable.MergeCells(CellRange.Create(EntTable, 1, c, 2, c));

            // The area row spans the table.
            EntTable.MergeCells(CellRange.Create(EntTable, EntTable.Rows.Count - 1, 0, EntTable.Rows.Count - 1, 6));
        }

        private static Table CreateTableData(CC_Options opt)
        {
            string[] columns = { "Column1A", "Column1B", "Column2", "Column3", "Column4", "Column5A", "Column5B" };
            string[] subColumns = {
                CC_Res.Column_Lado,
                string.Empty,
                opt.IsAzimuth ? CC_Res.Column_Azimut : CC_Res.Column_Rumbo,
                CC_Res.Column_Distance,
                CC_Res.Column_Vertex,
                CC_Res.Column_Coords,
                string.Empty
            };

            var table = new Table(CC_Res.Title, columns, subColumns);
            table.AddRow(new[] { CC_Res.SubColumn_Est, CC_Res.SubColumn_PV, string.Empty, string.Empty, string.Empty, CC_Res.SubColumn_Y, CC_Res.SubColumn_X });

            foreach (CC_Row row in opt.ProcessPolyline())
                table.AddRow(row.Data);

            table.AddRow(new[] { opt.AreaFormatted, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });
            return table;
        }
    }
}
