namespace GardeVel.xl {
    using System;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>A cell that holds a formula.</p></summary>
    public class FormulaCell : Cell {
        internal FormulaCell(ICell cell) : 
                base(cell) {
        }
        
        /// <summary> <p>The formula's text, e.g. SUM(B1:B2).</p></summary>
        public String getFormula() {
            return this.cell.CellFormula;
        }
    }
}
