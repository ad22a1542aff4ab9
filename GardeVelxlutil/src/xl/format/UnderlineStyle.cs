namespace GardeVel.xl.format {
    using System;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The underline of a font.</p></summary>
    public class UnderlineStyle {
        private FontUnderlineType underline;
        
        internal UnderlineStyle(FontUnderlineType underline) {
            this.underline = underline;
        }
        
        /// <summary> <p>0 for none, above 0 otherwise.</p></summary>
        public int getValue() {
            return ((int)(this.underline));
        }
        
        /// <summary> <p>none, single, double ...</p></summary>
        public String getDescription() {
            return this.underline.ToString().ToLowerInvariant();
        }
    }
}
