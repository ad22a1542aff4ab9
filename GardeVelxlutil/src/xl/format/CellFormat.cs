/*
 * Presents one NPOI cell style as the library's format objects: number format, font, alignments,
 * borders, fill and text flags. Each getter builds a new wrapper on every call and keeps no state
 * beyond the two fields. The workbook is kept beside the style because fonts and palette colours
 * are stored in it by index and can only be resolved there.
 */
namespace GardeVel.xl.format {
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The format of a cell: number format, font, alignment, borders and fill.</p></summary>
    public class CellFormat {
        private ICellStyle style;
        
        private HSSFWorkbook book;
        
        /// <summary>
        /// Both come from Cell.getCellFormat, and the book must be the style's own workbook, or
        /// font and colour indexes resolve against the wrong tables.
        /// </summary>
        internal CellFormat(ICellStyle style, HSSFWorkbook book) {
            this.style = style;
            this.book = book;
        }
        
        public Format getFormat() {
            // A style with no number format set reports "General", which Format turns into "".
            return new Format(this.style.GetDataFormatString());
        }
        
        public Font getFont() {
            return new Font(this.style.GetFont(this.book), this.book);
        }
        
        public Alignment getAlignment() {
            return new Alignment(this.style.Alignment);
        }
        
        public VerticalAlignment getVerticalAlignment() {
            return new VerticalAlignment(this.style.VerticalAlignment);
        }
        
        /// <summary> <p>True where any side has a border.</p></summary>
        public bool hasBorders() {
            // One side other than None is enough; false only when all four are None.
            return ((this.style.BorderTop != BorderStyle.None) 
                        || (this.style.BorderRight != BorderStyle.None) 
                        || (this.style.BorderBottom != BorderStyle.None) 
                        || (this.style.BorderLeft != BorderStyle.None));
        }
        
        public BorderLineStyle getBorder(Border side) {
            switch (side) {
                case Border.TOP:
                    return new BorderLineStyle(this.style.BorderTop);
                case Border.RIGHT:
                    return new BorderLineStyle(this.style.BorderRight);
                case Border.BOTTOM:
                    return new BorderLineStyle(this.style.BorderBottom);
                // LEFT, and any other value, takes the default branch and reads the left side.
                default:
                    return new BorderLineStyle(this.style.BorderLeft);
            }
        }
        
        public Color getBorderColor(Border side) {
            switch (side) {
                case Border.TOP:
                    return new Color(this.book, this.style.TopBorderColor);
                case Border.RIGHT:
                    return new Color(this.book, this.style.RightBorderColor);
                case Border.BOTTOM:
                    return new Color(this.book, this.style.BottomBorderColor);
                default:
                    return new Color(this.book, this.style.LeftBorderColor);
            }
        }
        
        /// <summary> <p>A solid fill's colour, else the default background.</p></summary>
        public Color getBackgroundColor() {
            // Only a solid foreground fill yields a colour; any other pattern falls back to the
            // default, even when a colour is set. For example, Yellow with SolidForeground gives
            // #FFFF00, and a cell with no fill gives defaultbackground.
            if ((this.style.FillPattern == FillPattern.SolidForeground)) {
                return new Color(this.book, this.style.FillForegroundColor);
            }
            return Color.DEFAULT_BACKGROUND;
        }
        
        public bool isShrinkToFit() {
            return this.style.ShrinkToFit;
        }
        
        public bool getWrap() {
            return this.style.WrapText;
        }
        
        /// <summary> <p>The indent level.</p></summary>
        public int getIndentation() {
            return this.style.Indention;
        }
    }
}
