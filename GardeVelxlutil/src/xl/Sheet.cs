namespace GardeVel.xl {
    using NPOI.SS.UserModel;
    
    /// <summary> <p>A sheet of a workbook.</p></summary>
    public class Sheet {
        private ISheet sheet;
        
        internal Sheet(ISheet sheet) {
            this.sheet = sheet;
        }
        
        /// <summary> <p>The number of rows up to the last one used.</p></summary>
        public int getRows() {
            if ((this.sheet.PhysicalNumberOfRows == 0)) {
                return 0;
            }
            return (this.sheet.LastRowNum + 1);
        }
        
        /// <summary> <p>The cells of a row up to its last used cell; empty for a row that isn't there.</p></summary>
        public Cell[] getRow(int row) {
            IRow found = this.sheet.GetRow(row);
            if (((found == null) 
                        || (found.LastCellNum < 0))) {
                return new Cell[0];
            }
            Cell[] cells = new Cell[found.LastCellNum];
            for (int col = 0; (col < cells.Length); col++) {
                cells[col] = this.getCell(col, row);
            }
            return cells;
        }
        
        /// <summary> <p>The cell at a column and row, of type EMPTY where there is none.</p></summary>
        public Cell getCell(int col, int row) {
            IRow found = this.sheet.GetRow(row);
            ICell cell = null;
            if ((found != null)) {
                cell = found.GetCell(col);
            }
            if (((cell != null) 
                        && (cell.CellType == NPOI.SS.UserModel.CellType.Formula))) {
                return new FormulaCell(cell);
            }
            return new Cell(cell);
        }
        
        /// <summary> <p>The width of a column in characters.</p></summary>
        public int getColumnWidth(int col) {
            return ((int)((this.sheet.GetColumnWidth(col) / 256)));
        }
        
        /// <summary> <p>The height of a row in twips, the sheet's default where the row isn't there.</p></summary>
        public int getRowHeight(int row) {
            IRow found = this.sheet.GetRow(row);
            if ((found == null)) {
                return this.sheet.DefaultRowHeight;
            }
            return found.Height;
        }
    }
}
