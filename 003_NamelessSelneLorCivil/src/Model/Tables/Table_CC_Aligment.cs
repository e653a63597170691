/*
 * Builds a seven-column table from alignment options and lays it out in a drawing table.
 * CreateTableData runs first: it assembles the headings, a sub-heading row, one row per processed
 * alignment row and a closing row with the formatted length. The base class then applies the
 * overridden hooks for merges, row height, cell text and column widths, all scaled by
 * Tab_Style.TextSize.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Nameless.SelneLor.Civil.Resources;
using Nameless.SelneLor.Model;
using System;

namespace Nameless.SelneLor.Civil.Model.Tables {
    public class Table_CC_Aligment : AutoCADTable {
        /// <summary>
        /// CreateTableData is static and runs as a constructor argument, so the table data exists
        /// before the base constructor executes.
        /// </summary>
        public Table_CC_Aligment(CC_Aligment_Options opt) : base(CreateTableData(opt), opt.TextSize) { }

        public override void SetCellRange() {
            base.SetCellRange();

            // These merges line up with the empty strings in the heading arrays: columns 0-1 and
            // 5-6 join across row 1, and columns 2-4 join rows 1 and 2, where the sub-heading row
            // holds empty text.
            this.EntTable.MergeCells(CellRange.Create(this.EntTable, 1, 0, 1, 1));
            this.EntTable.MergeCells(CellRange.Create(this.EntTable, 1, 5, 1, 6));

            this.EntTable.MergeCells(CellRange.Create(this.EntTable, 1, 2, 2, 2));
            this.EntTable.MergeCells(CellRange.Create(this.EntTable, 1, 3, 2, 3));
            this.EntTable.MergeCells(CellRange.Create(this.EntTable, 1, 4, 2, 4));

            // Spans the final row across all seven columns, so the closing length text takes the
            // full table width.
            this.EntTable.MergeCells(CellRange.Create(this.EntTable, this.EntTable.Rows.Count - 1, 0, this.EntTable.Rows.Count - 1, 6));
        }

        public override void SetRowHeight() {
            // Every row gets the same height, for example 12.5 when the text size is 2.5.
            this.EntTable.SetRowHeight(5 * Tab_Style.TextSize);
        }

        public override void AddData(int rowIndex, int colIndex, string value) {
            this.EntTable.Cells[rowIndex, colIndex].Alignment = CellAlignment.MiddleCenter;
            this.EntTable.Cells[rowIndex, colIndex].TextString = value;
            this.EntTable.Cells[rowIndex, colIndex].TextHeight = Tab_Style.TextSize;
        }

        public override void SetColumnWidth() {
            // The widths add up to 171 text sizes, for example 342 drawing units when the text
            // size is 2.
            this.EntTable.Columns[0].Width = 22 * Tab_Style.TextSize;
            this.EntTable.Columns[1].Width = 22 * Tab_Style.TextSize;
            this.EntTable.Columns[2].Width = 30 * Tab_Style.TextSize;
            this.EntTable.Columns[3].Width = 15 * Tab_Style.TextSize;
            this.EntTable.Columns[4].Width = 22 * Tab_Style.TextSize;
            this.EntTable.Columns[5].Width = 30 * Tab_Style.TextSize;
            this.EntTable.Columns[6].Width = 30 * Tab_Style.TextSize;
        }


        private static Nameless.SelneLor.Model.Table CreateTableData(CC_Aligment_Options opt) {
            // Seven entries, one per column. Every row added below also supplies seven values to
            // match.
            string[] columns = {
                "Column1A",
                "Column1B",
                "Column2",
                "Column3",
                "Column4",
                "Column5A",
                "Column5B"
            };

            string[] subColumn = {
                CC_Aligment_Res.Column_Lado,
                string.Empty,
                opt.IsAzimuth ? CC_Aligment_Res.Column_Azimut : CC_Aligment_Res.Column_Rumbo,
                CC_Aligment_Res.Column_Distance,
                CC_Aligment_Res.Column_Vertex,
                CC_Aligment_Res.Column_Coords,
                string.Empty
            };

            Nameless.SelneLor.Model.Table table = new Nameless.SelneLor.Model.Table(CC_Aligment_Res.Title, columns, subColumn);
            table.AddRow(new string[] {
                CC_Aligment_Res.SubColumn_Est,
                CC_Aligment_Res.SubColumn_PV,
                string.Empty,
                string.Empty,
                string.Empty,
                CC_Aligment_Res.SubColumn_Y,
                CC_Aligment_Res.SubColumn_X
            });

            try {
                // Each processed row's Data array is appended unchanged, so it must follow the
                // same seven-column order.
                foreach (CC_Aligment_Row row in opt.ProcessAligment()) {
                    table.AddRow(row.Data);
                }

                table.AddRow(new string[] {
                    opt.LengthFormatted,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                });

                return table;
            }
            catch (Exception ex) {
                // Any failure is rethrown as a plain Exception that carries only the message, so
                // callers can only catch the general Exception type.
                throw new Exception(ex.Message);
            }
        }
    }
}
