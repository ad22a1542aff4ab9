/*
 * Maps NPOI's superscript and subscript setting of a font to a lowercase word.
 */
namespace GardeVel.xl.format {
    using System;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The script of a font: super, sub or normal.</p></summary>
    public class ScriptStyle {
        private FontSuperScript script;
        
        internal ScriptStyle(FontSuperScript script) {
            this.script = script;
        }
        
        public String getDescription() {
            switch (this.script) {
                case FontSuperScript.Super:
                    return "super";
                case FontSuperScript.Sub:
                    return "sub";
                default:
                    // None, and any other value, gives normal.
                    return "normal";
            }
        }
    }
}
