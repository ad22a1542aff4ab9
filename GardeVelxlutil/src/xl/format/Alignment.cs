namespace GardeVel.xl.format {
    using System;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The horizontal alignment of a cell.</p></summary>
    public class Alignment {
        private HorizontalAlignment alignment;
        
        internal Alignment(HorizontalAlignment alignment) {
            this.alignment = alignment;
        }
        
        /// <summary> <p>general, left, center, right, fill, justify ...</p></summary>
        public String getDescription() {
            return this.alignment.ToString().ToLowerInvariant();
        }
    }
}
