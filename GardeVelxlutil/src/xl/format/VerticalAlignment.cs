namespace GardeVel.xl.format {
    using System;
    
    /// <summary> <p>The vertical alignment of a cell.</p></summary>
    public class VerticalAlignment {
        private NPOI.SS.UserModel.VerticalAlignment alignment;
        
        internal VerticalAlignment(NPOI.SS.UserModel.VerticalAlignment alignment) {
            this.alignment = alignment;
        }
        
        /// <summary> <p>top, center, bottom, justify ...</p></summary>
        public String getDescription() {
            return this.alignment.ToString().ToLowerInvariant();
        }
    }
}
