namespace GardeVel.xl {
    using System;
    
    /// <summary> <p>The features of a cell: its comment.</p></summary>
    public class CellFeatures {
        private String comment;
        
        internal CellFeatures(String comment) {
            this.comment = comment;
        }
        
        public String getComment() {
            return this.comment;
        }
    }
}
