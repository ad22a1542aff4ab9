/*
 * Wraps an NPOI cell, which may be null, sorts its value into the library's CellType, and gives
 * that value as text along with its style and comment through CellFormat and CellFeatures. getType
 * is the pivot: getContents switches on it, so a formula cell is read through its cached result
 * and never re-evaluated. A null inner cell stands for a place with no cell and yields EMPTY and
 * "". getCellFormat and getCellFeatures need a real cell underneath, so check the type first.
 */
namespace GardeVel.xl {
    using System;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using GardeVel.xl.format;
    
    /// <summary> <p>A cell of a sheet; one that isn't there is of type EMPTY.</p></summary>
    public class Cell {
        /// <summary>
        /// Null where the sheet holds no cell at that place; FormulaCell reads it as well.
        /// </summary>
        internal ICell cell;
        
        internal Cell(ICell cell) {
            this.cell = cell;
        }
        
        /// <summary> <p>The type of the cell's value; a formula by its cached result.</p></summary>
        public CellType getType() {
            if ((this.cell == null)) {
                return CellType.EMPTY;
            }
            // For a formula the kind is replaced by its cached result type, while the flag keeps
            // the formula distinction; for example a cached Numeric result from "1+1" gives
            // NUMBER_FORMULA.
            NPOI.SS.UserModel.CellType kind = this.cell.CellType;
            bool formula = (kind == NPOI.SS.UserModel.CellType.Formula);
            if (formula) {
                kind = this.cell.CachedFormulaResultType;
            }
            switch (kind) {
                case NPOI.SS.UserModel.CellType.String:
                    return formula ? CellType.STRING_FORMULA : CellType.LABEL;
                case NPOI.SS.UserModel.CellType.Numeric:
                    // The file stores a date as a number, and only the cell's format tells the two
                    // apart, so the same numeric value becomes DATE under a date style and NUMBER
                    // without one.
                    if (DateUtil.IsCellDateFormatted(this.cell)) {
                        return formula ? CellType.DATE_FORMULA : CellType.DATE;
                    }
                    return formula ? CellType.NUMBER_FORMULA : CellType.NUMBER;
                case NPOI.SS.UserModel.CellType.Boolean:
                    return formula ? CellType.BOOLEAN_FORMULA : CellType.BOOLEAN;
                case NPOI.SS.UserModel.CellType.Error:
                    return formula ? CellType.FORMULA_ERROR : CellType.ERROR;
                // Blank, and any kind not listed above, falls through to EMPTY.
                default:
                    return CellType.EMPTY;
            }
        }
        
        /// <summary> <p>The cell's value as text; "" when empty.</p></summary>
        public String getContents() {
            switch (this.getType()) {
                case CellType.LABEL:
                case CellType.STRING_FORMULA:
                    return this.cell.StringCellValue;
                case CellType.NUMBER:
                case CellType.NUMBER_FORMULA:
                    // double.ToString uses the current culture, so the decimal separator follows
                    // the machine.
                    return this.cell.NumericCellValue.ToString();
                case CellType.DATE:
                case CellType.DATE_FORMULA:
                    // DateTime.ToString uses the current culture and includes the time of day.
                    return this.cell.DateCellValue.ToString();
                case CellType.BOOLEAN:
                case CellType.BOOLEAN_FORMULA:
                    return this.cell.BooleanCellValue ? "true" : "false";
                case CellType.ERROR:
                case CellType.FORMULA_ERROR:
                    // Maps the stored error code to its text, e.g. a division by zero gives
                    // "#DIV/0!".
                    return FormulaError.ForInt(this.cell.ErrorCellValue).String;
                default:
                    return "";
            }
        }
        
        public CellFormat getCellFormat() {
            // The cast holds only for .xls workbooks; the workbook goes along because fonts and
            // palette colours are looked up in it.
            return new CellFormat(this.cell.CellStyle, ((HSSFWorkbook)(this.cell.Sheet.Workbook)));
        }
        
        /// <summary> <p>The cell's features, holding its comment; null where it has none.</p></summary>
        public CellFeatures getCellFeatures() {
            // A cell with no comment gets null rather than empty features.
            if ((this.cell.CellComment == null)) {
                return null;
            }
            return new CellFeatures(this.cell.CellComment.String.String);
        }
    }
}
