/*
 * Turns an NPOI border style into a CSS width and line keyword for HTML output, so that several
 * Excel styles share one CSS look.
 */
namespace GardeVel.xl.format {
    using System;
    using NPOI.SS.UserModel;
    
    /// <summary> <p>The line of a cell's border.</p></summary>
    public class BorderLineStyle {
        private BorderStyle style;
        
        internal BorderLineStyle(BorderStyle style) {
            this.style = style;
        }
        
        /// <summary> <p>none, or the border as CSS: 1px solid, 2px dashed, 3px double ...</p></summary>
        public String getHtmlDescription() {
            switch (this.style) {
                case BorderStyle.None:
                    return "none";
                case BorderStyle.Medium:
                    return "2px solid";
                case BorderStyle.Thick:
                    return "3px solid";
                case BorderStyle.Double:
                    return "3px double";
                case BorderStyle.Dashed:
                // The dash-dot variants have no CSS match and are drawn as plain dashes, at 1px
                // here and at 2px for the medium ones below.
                case BorderStyle.DashDot:
                case BorderStyle.DashDotDot:
                    return "1px dashed";
                case BorderStyle.MediumDashed:
                case BorderStyle.MediumDashDot:
                case BorderStyle.MediumDashDotDot:
                case BorderStyle.SlantedDashDot:
                    return "2px dashed";
                case BorderStyle.Dotted:
                case BorderStyle.Hair:
                    return "1px dotted";
                // Thin, and any style not listed, falls to a 1px solid line.
                default:
                    return "1px solid";
            }
        }
    }
}
