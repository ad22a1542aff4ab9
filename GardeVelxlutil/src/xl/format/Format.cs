namespace GardeVel.xl.format {
    using System;
    
    /// <summary> <p>A number format as the workbook holds it.</p></summary>
    public class Format {
        private String formatString;
        
        internal Format(String formatString) {
            this.formatString = formatString;
        }
        
        /// <summary> <p>The format string (0.00, #,##0, m/d/yy ...); "" for General.</p></summary>
        public String getFormatString() {
            if ((this.formatString == "General")) {
                return "";
            }
            return this.formatString;
        }
    }
}
