/*
 * Exposes an NPOI font's colour, size, weight, styles and name. The workbook travels with the font
 * so that its colour index can be resolved through the workbook's palette into a Color.
 */
namespace GardeVel.xl.format {
    using System;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The font of a cell.</p></summary>
    public class Font {
        private IFont font;
        
        private HSSFWorkbook book;
        
        internal Font(IFont font, HSSFWorkbook book) {
            this.font = font;
            this.book = book;
        }
        
        public Color getColor() {
            // The palette lookup in Color turns a missing index into #000000.
            return new Color(this.book, this.font.Color);
        }
        
        public int getPointSize() {
            return ((int)(this.font.FontHeightInPoints));
        }
        
        /// <summary> <p>700 for bold, 400 otherwise.</p></summary>
        public int getBoldWeight() {
            // Only two weights come out, because the font holds just a bold flag.
            return this.font.IsBold ? 700 : 400;
        }
        
        public bool isItalic() {
            return this.font.IsItalic;
        }
        
        public bool isStruckout() {
            return this.font.IsStrikeout;
        }
        
        public UnderlineStyle getUnderlineStyle() {
            return new UnderlineStyle(this.font.Underline);
        }
        
        public ScriptStyle getScriptStyle() {
            return new ScriptStyle(this.font.TypeOffset);
        }
        
        public String getName() {
            return this.font.FontName;
        }
    }
}
