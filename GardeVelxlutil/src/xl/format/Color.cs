namespace GardeVel.xl.format {
    using System;
    using NPOI.HSSF.UserModel;
    using NPOI.HSSF.Util;
    
    /// <summary> <p>A colour of the workbook's palette.</p></summary>
    public class Color {
        /// <summary> <p>The background of a cell with no fill.</p></summary>
        internal static readonly Color DEFAULT_BACKGROUND = new Color("defaultbackground");
        
        private String htmlDescription;
        
        private Color(String htmlDescription) {
            this.htmlDescription = htmlDescription;
        }
        
        internal Color(HSSFWorkbook book, short index) {
            HSSFColor color = book.GetCustomPalette().GetColor(index);
            byte[] rgb = (color == null) ? new byte[3] : color.RGB;
            this.htmlDescription = ("#" + rgb[0].ToString("X2") + rgb[1].ToString("X2") + rgb[2].ToString("X2"));
        }
        
        /// <summary> <p>The colour as #RRGGBB, or defaultbackground.</p></summary>
        public String getHtmlDescription() {
            return this.htmlDescription;
        }
    }
}
