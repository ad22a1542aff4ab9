/*
 * Turns a rectangular block of cells from one sheet of a parsed workbook into HTML, either as a
 * whole page written to a stream or file, or as a table fragment returned as a string. The
 * constructors only validate and store the workbook, the sheet choice (by index or by name), the
 * bounds and the display flags; nothing reads the sheet until a Create method runs. Each Create
 * method looks up the sheet, replaces an open end row or column (-1) with the sheet's extent, then
 * walks rows and columns in order. For each cell it formats the value from the cell type and
 * format string, HTML-encodes it, turns e-mail-like or URL-like text into a link, and wraps it for
 * strike-out, superscript or subscript. The styled variants first emit one style entry per
 * non-empty cell, numbered in row-major order, and then reuse the same numbering while writing the
 * cells. Expanded end bounds are written back into the fields, so later calls on the same object
 * keep the bounds fixed by the first call.
 */
namespace GardeVel.xl.util {
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Collections;
    using GardeVel.xl.format;
    
    /// <summary> <p>HTML is a class to assist in HTML and Styled HTML generation from Excel Sheets - uses the GardeVel Excel API DLL<br /><br />Due to the vast fields that use formatting, we are unable to cover all but the most used Fonts and Formatting options.<p></summary>
    public class Html {
        /// <summary>
        /// The runtime runs this static constructor once, before the first Html is created or any
        /// static member is used, so both calls below finish before any constructor body or Create
        /// method executes. If either call throws, the type fails to initialize and every later use
        /// of Html raises TypeInitializationException.
        /// </summary>
        static Html() {
            bn.CSV0V0001();
            bm.fb();
        }
        
        /// <summary>
        /// Source of all cell data. Every constructor rejects a null value for it, and each Create
        /// method looks the sheet up from it at call time, not at construction time.
        /// </summary>
        private Workbook workbook;
        
        /// <summary>
        /// Sheet chosen by name. When it is non-null it takes precedence over sheet in every Create
        /// method. Only the constructors whose ws parameter is a String set it, so objects built by
        /// index leave it null.
        /// </summary>
        private String sheetName;
        
        /// <summary>
        /// Zero-based sheet index, read only when sheetName is null. The name-based constructors
        /// leave it at 0, and the lookup then never reads it.
        /// </summary>
        private int sheet;
        
        /// <summary>
        /// Zero-based first row, checked by each constructor to lie in 0..65535. Row labels in the
        /// output add one back, so row 0 appears as 1.
        /// </summary>
        private int startRow;
        
        /// <summary>
        /// Zero-based first column, checked to lie in 0..255. This is the span that ColumnToLetters
        /// and ColumnLettersToNumber can express.
        /// </summary>
        private int startCol;
        
        /// <summary>
        /// Inclusive last row. The value -1 means "through the last row of the sheet". The Create
        /// methods replace it with getRows() - 1 and store the result here, so after the first call
        /// the bound is fixed for this object.
        /// </summary>
        private int endRow;
        
        /// <summary>
        /// Inclusive last column. The value -1 means "as wide as the longest of the chosen rows".
        /// Like endRow, it is overwritten during the first Create call and then stays fixed.
        /// </summary>
        private int endCol;
        
        /// <summary>
        /// When true, cells of the five formula types get a title holding their HTML-encoded
        /// formula text. This does not happen when useComments is also on and the cell carries a
        /// comment, because the comment takes the title instead.
        /// </summary>
        private bool useFormulas = false;
        
        /// <summary>
        /// When true, a cell comment becomes the cell's title and a mark is emitted before the
        /// value. In the plain outputs the mark is a check mark. A comment takes precedence over
        /// the formula title.
        /// </summary>
        private bool useComments = false;
        
        /// <summary>
        /// Hides the leading row-number column and the empty corner cell of the letter rows. It
        /// does not affect rowNumbersAtRight, which adds its own number column independently.
        /// </summary>
        private bool suppressRowNumbers = false;
        
        /// <summary>
        /// Hides only the letter row above the data. The letter row below the data is governed
        /// separately by colLettersAtBottom.
        /// </summary>
        private bool suppressColLetters = false;
        
        /// <summary>
        /// Adds a row-number cell after the last data cell of each row, whether or not
        /// suppressRowNumbers is set, so numbers can appear on both sides.
        /// </summary>
        private bool rowNumbersAtRight = false;
        
        /// <summary>
        /// Adds a letter row after the last data row, independent of suppressColLetters, so letters
        /// can appear above, below or in both places.
        /// </summary>
        private bool colLettersAtBottom = false;
        
        /// <summary>
        /// Chooses the link target written for URL-like cell values. In the two plain outputs, true
        /// gives TARGET '_new' and false gives '_parent'. E-mail-like values are not affected.
        /// </summary>
        private bool newBrowserWindow = false;
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range (A1:A1)</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, String range) {
            // Defaults for a blank range: start at the first row and column, and leave both ends
            // at -1 so the Create methods expand them to the sheet's extent.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            // range.Trim() throws NullReferenceException for a null range before any validation
            // runs. An empty or all-whitespace range skips parsing and keeps the defaults above.
            if (range.Trim() != "") {
                // cell1 is the text before the first occurrence of the separator returned by
                // bm.fe. If the separator is absent, IndexOf yields -1 and Substring throws
                // ArgumentOutOfRangeException, so a lone cell reference is refused at this point.
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                // The row of cell1 has just been parsed with Int32.Parse from its digits and
                // reduced by one, so "4" becomes row 3. A cell part with no digits produces an
                // empty string, and Int32.Parse then throws FormatException. Here the letters
                // become a zero-based column, so "B" gives 1.
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                // cell2 is whatever remains after removing cell1 and the separator. With cell1
                // "B4" and cell2 "R128", the stored bounds become rows 3 to 127 and columns 1
                // ("B") to 17 ("R").
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            // Validation runs after parsing, so the same limits apply to parsed and default
            // values: start row 0..65535, then start column 0..255. Each failure throws a plain
            // Exception whose message comes from bm.fe.
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            // The start-column check follows the start-row check, so a range failing both reports
            // the row first.
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            // The end bounds also accept -1, because -1 is the marker that the Create methods
            // expand to the sheet's extent.
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            // The workbook check comes after the bound checks, so a bad range is reported before a
            // null workbook.
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            // Only the sheet index is stored. sheetName stays null, so the Create methods look the
            // sheet up by number, and all display flags keep their false defaults.
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range (A1:A1)</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, String range) {
            // Same parsing, defaults and limits as the index-and-range constructor. The only
            // difference is that the sheet is identified by name.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            // As before, a blank range leaves rows and columns open-ended at -1 until a Create
            // method fills them in from the sheet.
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            // Start row 0..65535 and start column 0..255, with the end row and end column also
            // allowing -1. Each violation raises a plain Exception before the workbook is checked.
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            // A null workbook is refused only once the parsed bounds have passed.
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            // Storing a non-null name makes every Create method call getSheet with it, and sheet
            // stays 0 and unread. A null ws is stored as null, in which case the lookup uses index
            // 0.
            this.sheetName = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range (A1:A1)<br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, String range, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters) {
            // Range parsing as in the first constructor, plus four display flags.
            // rowNumbersAtRight, colLettersAtBottom and newBrowserWindow, which are not taken
            // here, stay false.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            // Whitespace-only input counts as blank and keeps the ends open.
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            // The limits match those of the numeric-bounds constructors, so a range string can
            // address no more than they can.
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            // A null workbook is refused only after the bounds pass, as in the other constructors.
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
            // The flags are copied as given. They affect only what a Create method writes, not
            // validation.
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range (A1:A1)<br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, String range, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters) {
            // Name-based twin of the previous constructor: the same parsing, limits and flags,
            // with the sheet stored as a name.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            // A blank range keeps start 0,0 and open ends.
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            // The same four bound checks as every other constructor, in the same order.
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            // The name is stored, and the Create methods prefer it over the index.
            this.sheetName = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
            // Formula titles and comment titles compete for the same attribute; the comment wins
            // when useComments is also true.
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range components (0,0,100,100).</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, int startRow, int startCol, int endRow, int endCol) {
            // Numeric bounds are taken as already zero-based, so there is no parsing step. Nothing
            // compares start with end. If endRow is below startRow, or endCol below startCol, the
            // matching loops in the Create methods run zero times and that axis produces no cells.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            // -1 is accepted for the end row and end column and means "expand to the sheet",
            // exactly as in the range-string constructors.
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            // Checked last; the numeric bounds above are validated first.
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            // Index stored and flags left false; the bounds are kept exactly as passed.
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range components (0,0,100,100).</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, int startRow, int startCol, int endRow, int endCol) {
            // Name-based form of the numeric-bounds constructor. The same four range checks run
            // before the null-workbook check.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            // -1 keeps the end row open for later expansion.
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            // The stored name takes precedence over the unused index in every Create method.
            this.sheetName = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters) {
            // Name, numeric bounds and four display flags. rowNumbersAtRight, colLettersAtBottom
            // and newBrowserWindow remain false.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            // An open end column is resolved later from the longest chosen row.
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            // sheetName is set, so every lookup is by name.
            this.sheetName = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            // These flags take effect only at output time. Changing the fields later is
            // impossible, as there are no setters.
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters) {
            // Index-based counterpart of the previous constructor, with the same checks and the
            // same four flags.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            // End column -1 is allowed, and anything above 255 is refused.
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            // useFormulas and useComments meet in the title attribute. A cell with a comment shows
            // the comment even when useFormulas is true.
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom) {
            // Adds the placement of row numbers on the right and column letters at the bottom.
            // Both are independent of the suppress flags, so a table can show numbers on both
            // sides, or letters both above and below.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            // These two flags add an extra cell at the end of every row and an extra row at the
            // end of the table, respectively.
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <param name="newBrowserWindow">Open hyperlinks within new browser 'page'</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom, bool newBrowserWindow) {
            // Fullest index-based constructor: every flag, including the link-target choice, is
            // taken from the arguments.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
            // newBrowserWindow changes only how URL-like values are wrapped; e-mail-like values
            // get a mailto link either way.
            this.newBrowserWindow = newBrowserWindow;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column  letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom) {
            // Name-based constructor with the placement flags. newBrowserWindow stays false, so in
            // the plain outputs URL links get the '_parent' target.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheetName = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            // Both placement flags are stored as given.
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range components (0,0,100,100).<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="startRow">The desired start row (0 - 65535)</param>
        /// <param name="startCol">The desired start column (0 - 255)</param>
        /// <param name="endRow">The desired end row</param>
        /// <param name="endCol">The desired end column</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <param name="newBrowserWindow">Open hyperlinks within new browser 'page'</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, int startRow, int startCol, int endRow, int endCol, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom, bool newBrowserWindow) {
            // Fullest name-based constructor, with the same validation order as the others: bounds
            // first, workbook last.
            if (((startRow < 0) 
                        || (startRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((startCol < 0) 
                        || (startCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((endRow < -1) 
                        || (endRow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((endCol < -1) 
                        || (endCol > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheetName = ws;
            this.startRow = startRow;
            this.startCol = startCol;
            this.endRow = endRow;
            this.endCol = endCol;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
            // Every flag is stored; nothing is read from the workbook yet.
            this.newBrowserWindow = newBrowserWindow;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range (A1:A1)<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, String range, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom) {
            // Range-string form with the placement flags. Parsing, the defaults for a blank range
            // and the limits match the first constructor.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            // Whitespace-only input counts as blank here too, leaving both ends at -1.
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            // The placement flags are copied; newBrowserWindow remains false.
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet number and cell range (A1:A1)<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet number to be read from, worksheets begin at 0.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <param name="newBrowserWindow">Open hyperlinks within new browser 'page'</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, int ws, String range, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom, bool newBrowserWindow) {
            // Range-string, index-based form with every flag.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            this.sheet = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
            // All seven flags are now set from the arguments.
            this.newBrowserWindow = newBrowserWindow;
        }
        
        /// <summary> <p>Create an HTML Object from a Workbook, sheet name and cell range (A1:A1)<br /><br />With flags to represent a true or false state - HTML table border is reduced to 1 pixel for Styled HTML.</p></summary>
        /// <param name="wb">A parsed Excel Workbook object.</param>
        /// <param name="ws">The Sheet name to be read from.</param>
        /// <param name="range">The desired range of cells to be read from (sheet).</param>
        /// <param name="useFormulas">Show all formula strings - does not evaluate</param>
        /// <param name="useComments">Show cell comments</param>
        /// <param name="suppressRowNumbers">Hide row numbers in standard HTML view</param>
        /// <param name="suppressColLetters">Hide column letters in standard HTML view</param>
        /// <param name="rowNumbersAtRight">Place the row numbers at the end of the table row</param>
        /// <param name="colLettersAtBottom">Place the column alphabet letters at the end of the table column</param>
        /// <param name="newBrowserWindow">Open hyperlinks within new browser 'page'</param>
        /// <returns>An HTML Object.</returns>
        public Html(Workbook wb, String ws, String range, bool useFormulas, bool useComments, bool suppressRowNumbers, bool suppressColLetters, bool rowNumbersAtRight, bool colLettersAtBottom, bool newBrowserWindow) {
            // Range-string, name-based form with every flag. It is the only constructor that
            // combines a range string, a sheet name and newBrowserWindow.
            int firstrow = 0;
            int firstcolumn = 0;
            int lastrow = -1;
            int lastcolumn = -1;
            if (range.Trim() != "") {
                String cell1 = range.Substring(0, range.IndexOf(bm.fe("OgA=")));
                // Cell represented by alphanumeric coords - as 'B4'
                String cell2 = range.Replace(cell1 + bm.fe("OgA="), "");
                // Cell represented by alphanumeric coords - as 'R128'
                firstrow = (Int32.Parse(this.GetRowDigits(cell1)) - 1);
                firstcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell1));
                lastrow = (Int32.Parse(this.GetRowDigits(cell2)) - 1);
                lastcolumn = this.ColumnLettersToNumber(this.GetColumnLetters(cell2));
            }
            if (((firstrow < 0) 
                        || (firstrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAHIAbwB3ACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAANgA1ADUAMwA1AA=="));
            }
            if (((firstcolumn < 0) 
                        || (firstcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAHMAdABhAHIAdAAgAGMAbwBsAHUAbQBuACAALQAgAG0AdQBzAHQAIABiAGUAIABhACAAbgB1AG0AYgBlAHIAIABiAGUAdAB3AGUAZQBuACAAMAAgAGEAbgBkACAAMgA1ADUA"));
            }
            if (((lastrow < -1) 
                        || (lastrow > 65535))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAcgBvAHcAIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAA2ADUANQAzADUA"));
            }
            if (((lastcolumn < -1) 
                        || (lastcolumn > 255))) {
                throw new Exception(bm.fe("SQBuAHYAYQBsAGkAZAAgAGUAbgBkACAAYwBvAGwAdQBtAG4AIAAtACAAbQB1AHMAdAAgAGIAZQAgAGEAIABuAHUAbQBiAGUAcgAgAGIAZQB0AHcAZQBlAG4AIAAwACAAYQBuAGQAIAAyADUANQA="));
            }
            if ((wb == null)) {
                throw new Exception(bm.fe("VwBvAHIAawBiAG8AbwBrACAAbwBiAGoAZQBjAHQAIABuAG8AdAAgAHMAZQB0AA=="));
            }
            this.workbook = wb;
            // The name wins over the index at lookup time.
            this.sheetName = ws;
            this.startRow = firstrow;
            this.startCol = firstcolumn;
            this.endRow = lastrow;
            this.endCol = lastcolumn;
            this.useFormulas = useFormulas;
            this.useComments = useComments;
            this.suppressRowNumbers = suppressRowNumbers;
            this.suppressColLetters = suppressColLetters;
            this.rowNumbersAtRight = rowNumbersAtRight;
            this.colLettersAtBottom = colLettersAtBottom;
            this.newBrowserWindow = newBrowserWindow;
        }
        
        /// <summary> <p>Create an Styled HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="htmlFile">The output HTML file - file name and where required the directory path.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        public void CreateStyledHtmlFile(String htmlFile, String heading, String title) {
            using FileStream dest = new FileStream(htmlFile, FileMode.Create, FileAccess.Write);
            // FileMode.Create makes a new file or truncates an existing one. The stream overload
            // closes its writer and with it this FileStream, and the using declaration then
            // disposes the already closed stream, which has no further effect. The two image
            // arguments are empty strings, which are consulted only when the colour before them is
            // null.
            this.CreateStyledHtmlFile(dest, heading, title, bm.fe(""), "", bm.fe(""), "");
        }
        
        /// <summary> <p>Create an Styled HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="htmlFile">The output HTML file - file name and where required the directory path.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        /// <param name="backgroundColor">The HTML page background colour - default silver.</param>
        /// <param name="backgroundImageFile">The HTML page background image - default none.</param>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        public void CreateStyledHtmlFile(String htmlFile, String heading, String title, String backgroundColor, String backgroundImageFile, String tableColor, String tableImageFile) {
            using FileStream dest = new FileStream(htmlFile, FileMode.Create, FileAccess.Write);
            // Passing null for backgroundColor lets backgroundImageFile take effect, and null for
            // both selects the fixed fallback. The same precedence applies to tableColor and
            // tableImageFile.
            this.CreateStyledHtmlFile(dest, heading, title, backgroundColor, backgroundImageFile, tableColor, tableImageFile);
        }
        
        /// <summary> <p>Create an Styled HTML File Stream.</p></summary>
        /// <param name="ostream">The output HTML file stream.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        public void CreateStyledHtmlFile(Stream ostream, String heading, String title) {
            // The caller's stream is closed when this returns, because the full overload closes
            // the StreamWriter that wraps it. A stream that must stay open afterwards cannot be
            // passed here.
            this.CreateStyledHtmlFile(ostream, heading, title, bm.fe(""), "", bm.fe(""), "");
        }
        
        /// <summary> <p>Create an Styled HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="ostream">The output HTML file stream.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        /// <param name="backgroundColor">The HTML page background colour - default silver.</param>
        /// <param name="backgroundImageFile">The HTML page background image - default none.</param>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        public void CreateStyledHtmlFile(Stream ostream, String heading, String title, String backgroundColor, String backgroundImageFile, String tableColor, String tableImageFile) {
            // Sheet lookup happens at call time: a stored name wins, otherwise the stored index is
            // used.
            Sheet datasheet;
            if ((this.sheetName != null)) {
                datasheet = this.workbook.getSheet(this.sheetName);
            }
            else {
                datasheet = this.workbook.getSheet(this.sheet);
            }
            // A null sheet, such as from an unknown name or index, stops the method here with a
            // plain Exception, before anything reaches the stream.
            if ((datasheet == null)) {
                throw new Exception(bm.fe("VQBuAGEAYgBsAGUAIAB0AG8AIABnAGUAdAAgAHMAaABlAGUAdAAgAC0AIABjAGgAZQBjAGsAIABuAGEAbQBlAC8AbgB1AG0AYgBlAHIA"));
            }
            // Open-ended rows become the last row of the sheet. The result is written into the
            // field, so this and every later call on the same object use this fixed bound.
            if ((this.endRow == -1)) {
                this.endRow = (datasheet.getRows() - 1);
            }
            // Open-ended columns become one less than the longest of the chosen rows. Rows of 3, 5
            // and 4 cells give col 5 and endCol 4. If every chosen row is empty, col stays 0 and
            // endCol becomes -1, so no data columns are emitted.
            if ((this.endCol == -1)) {
                int col = 0;
                for (int row = this.startRow; row <= this.endRow; row++) {
                    if (datasheet.getRow(row).Length > col) {
                        col = datasheet.getRow(row).Length;
                    }
                }
                this.endCol = col - 1;
            }
            int indent;
            String cellval;
            string numFormat;
            double dd;
            DateTime dt;
            string formula;
            FormulaCell fc;
            // The encoding name comes from bm.fe, and Encoding.GetEncoding throws
            // ArgumentException for a name it does not recognize. The writer wraps the caller's
            // stream and is closed at the end of the method.
            StreamWriter writer = new StreamWriter(ostream, Encoding.GetEncoding(bm.fe("")));
            // All output is collected here and written to the stream in one call at the end, so an
            // exception part-way through writes nothing to the stream.
            StringBuilder strBuf = new StringBuilder();
            // Counts non-empty cells during the style pass below. It is reset to 1 before the cell
            // pass, so both passes hand out the same numbers in the same order.
            int styleNumber = 1;
            strBuf.Append(bm.fe("PABIAFQATQBMAD4ADQAKADwASABFAEEARAA+AA0ACgA8AEMARQBOAFQARQBSAD4APABTAFQAUgBPAE4ARwA+AA=="));
            // heading is inserted exactly as given, without HTML encoding, so it may carry markup.
            strBuf.Append(heading);
            strBuf.Append(bm.fe("PAAvAFMAVABSAE8ATgBHAD4APAAvAEMARQBOAFQARQBSAD4ADQAKADwAVABJAFQATABFAD4A"));
            // title is also inserted unencoded.
            strBuf.Append(title);
            strBuf.Append(bm.fe("PAAvAFQASQBUAEwARQA+ADwAQgBSAD4ADQAKAA=="));
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe("PABTAFQAWQBMAEUAPgANAAoA"));
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe("Ww"));
            strBuf.Append(bm.fe("LgBzAGgAYQBwAGUAIAB7AGIAZQBoAGEAdgBpAG8AcgA6AHUAcgBsACgAIwBkAGUAZgBhAHUAbAB0ACMAVgBNAEwAKQA7AH0ADQAKAA=="));
            strBuf.Append(bm.fe("PAAvAFMAVABZAEwARQA+AA0ACgA="));
            strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4ADQAKAA=="));
            strBuf.Append(bm.fe("PABTAFQAWQBMAEUAIABJAEQAPQAnAFgATABfAFMAdAB5AGwAZQBzACcAPgANAAoA"));
            strBuf.Append(bm.fe("PAAhAC0ALQB0AGEAYgBsAGUADQAKAA=="));
            strBuf.Append(bm.fe("CQB7AG0AcwBvAC0AZABpAHMAcABsAGEAeQBlAGQALQBkAGUAYwBpAG0AYQBsAC0AcwBlAHAAYQByAGEAdABvAHIAOgAnAFwALgAnADsADQAKAA=="));
            strBuf.Append(bm.fe("CQBtAHMAbwAtAGQAaQBzAHAAbABhAHkAZQBkAC0AdABoAG8AdQBzAGEAbgBkAC0AcwBlAHAAYQByAGEAdABvAHIAOgAnAFwALAAnADsAfQANAAoA"));
            // Pixel widths are computed once per output column as the sheet's column width times
            // 7.136 plus 2, truncated toward zero; a width of 10 gives 73.36 and so 73. The list
            // is indexed from 0 for startCol, not by column number.
            ArrayList columnWidths = new ArrayList();
            for (int col = this.startCol; col <= this.endCol; col++) {
                // A width of 0 still yields 2 here, which is positive, so the cell pass writes a
                // width for it.
                int pixelWidth = ((int)(((datasheet.getColumnWidth(col) * 7.136) 
                                + 2)));
                columnWidths.Add(pixelWidth);
            }
            // Style pass: rows outer, columns inner. This is the same row-major order as the cell
            // pass, which is what lets each cell find its entry by number alone.
            for (int row = this.startRow; row <= this.endRow; row++) {
                for (int col = this.startCol; col <= this.endCol; col++) {
                    // getCell takes the column first and the row second.
                    Cell dcell = datasheet.getCell(col, row);
                    // Only cells that exist and are not EMPTY get an entry, and the cell pass
                    // increments its counter under the same condition. Changing one test without
                    // the other shifts every later cell onto the wrong entry.
                    if (((dcell != null) 
                                && (dcell.getType() != CellType.EMPTY))) {
                        // Every property below is read from this cell's own format, so cells
                        // sharing a format still get separate, identical entries.
                        GardeVel.xl.format.CellFormat style = dcell.getCellFormat();
                        strBuf.Append(bm.fe(""));
                        // The entry is keyed by the running number: the first non-empty cell gets
                        // 1, the next 2, and so on across row boundaries.
                        strBuf.Append(styleNumber.ToString());
                        styleNumber++;
                        strBuf.Append(bm.fe("DQAKAA=="));
                        strBuf.Append(bm.fe("CQB7AHAAYQBkAGQAaQBuAGcAOgAwAHAAeAA7AA0ACgA="));
                        strBuf.Append(bm.fe(""));
                        // When the format string contains the bm.fe marker tested below, the
                        // colour written depends on the sign of the cell's value instead of coming
                        // only from the font.
                        String formatString = style.getFormat().getFormatString();
                        if ((formatString.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                            string numstr = dcell.getContents();
                            dd = Convert.ToDouble(numstr);
                            // A negative value gets a fixed colour entry, while zero and positive
                            // values use the font's HTML colour description.
                            if ((dd < 0)) {
                                strBuf.Append(bm.fe("CQBjAG8AbABvAHIAOgByAGUAZAA7AA0ACgA="));
                            }
                            else {
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(style.getFont().getColor().getHtmlDescription());
                                strBuf.Append(bm.fe("OwANAAoA"));
                            }
                        }
                        else {
                            strBuf.Append(bm.fe(""));
                            strBuf.Append(style.getFont().getColor().getHtmlDescription());
                            strBuf.Append(bm.fe("OwANAAoA"));
                        }
                        // The point size and the bold weight are appended as plain numbers taken
                        // from the font.
                        strBuf.Append(bm.fe("CQBmAG8AbgB0AC0AcwBpAHoAZQA6AA=="));
                        strBuf.Append(style.getFont().getPointSize().ToString());
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(style.getFont().getBoldWeight().ToString());
                        strBuf.Append(bm.fe("OwANAAoA"));
                        // Italic adds a fixed entry; the else side contributes only its own bm.fe
                        // text.
                        if (style.getFont().isItalic()) {
                            strBuf.Append(bm.fe("CQBmAG8AbgB0AC0AcwB0AHkAbABlADoAaQB0AGEAbABpAGMAOwANAAoA"));
                        }
                        else {
                            strBuf.Append(bm.fe(""));
                        }
                        // An underline style whose value is above zero adds two entries, the
                        // second carrying the style's description. A value of zero selects a
                        // single fixed alternative.
                        if ((style.getFont().getUnderlineStyle().getValue() > 0)) {
                            strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AZABlAGMAbwByAGEAdABpAG8AbgA6AHUAbgBkAGUAcgBsAGkAbgBlADsADQAKAA=="));
                            strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AdQBuAGQAZQByAGwAaQBuAGUALQBzAHQAeQBsAGUAOgA="));
                            strBuf.Append(style.getFont().getUnderlineStyle().getDescription());
                            strBuf.Append(bm.fe("OwANAAoA"));
                        }
                        else {
                            strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AZABlAGMAbwByAGEAdABpAG8AbgA6AG4AbwBuAGUAOwANAAoA"));
                        }
                        strBuf.Append(bm.fe(""));
                        // The font name is appended exactly as the workbook reports it, without
                        // quoting or encoding.
                        strBuf.Append(style.getFont().getName());
                        strBuf.Append(bm.fe("OwANAAoA"));
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAGYAbwBuAHQALQBjAGgAYQByAHMAZQB0ADoAMAA7AA0ACgA="));
                        // Only plain NUMBER cells carry their own format string into the entry.
                        // Every other type, number formulas included, gets one fixed entry
                        // instead.
                        if ((dcell.getType() == CellType.NUMBER)) {
                            strBuf.Append(bm.fe("CQBtAHMAbwAtAG4AdQBtAGIAZQByAC0AZgBvAHIAbQBhAHQAOgA="));
                            strBuf.Append(style.getFormat().getFormatString());
                            strBuf.Append(bm.fe("OwANAAoA"));
                        }
                        else {
                            strBuf.Append(bm.fe("CQBtAHMAbwAtAG4AdQBtAGIAZQByAC0AZgBvAHIAbQBhAHQAOgBHAGUAbgBlAHIAYQBsADsADQAKAA=="));
                        }
                        // Alignment starts as the format's description. When it equals one
                        // particular bm.fe value, LABEL and NUMBER cells substitute their own
                        // values, while all other types and all other descriptions pass through
                        // unchanged.
                        String alignment = style.getAlignment().getDescription();
                        if ((alignment == bm.fe("ZwBlAG4AZQByAGEAbAA="))) {
                            if ((dcell.getType() == CellType.LABEL)) {
                                alignment = bm.fe("bABlAGYAdAA=");
                            }
                            else if ((dcell.getType() == CellType.NUMBER)) {
                                alignment = bm.fe("");
                            }
                        }
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(alignment);
                        strBuf.Append(bm.fe("OwANAAoA"));
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(style.getVerticalAlignment().getDescription());
                        strBuf.Append(bm.fe("OwANAAoA"));
                        // Border entries are written only when the format reports borders. Each of
                        // the four sides is handled the same way: first its HTML description, then
                        // the side's own border colour after a separator, unless the description
                        // equals one specific bm.fe value.
                        if (style.hasBorders()) {
                            // Sides are emitted in the order top, right, bottom, left, and each
                            // reuses bs for its description.
                            string bs = style.getBorder(Border.TOP).getHtmlDescription();
                            strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAHQAbwBwADoA"));
                            strBuf.Append(bs);
                            if ((bs != bm.fe("bgBvAG4AZQA="))) {
                                strBuf.Append(bm.fe("IAA="));
                                strBuf.Append(style.getBorderColor(Border.TOP).getHtmlDescription());
                            }
                            strBuf.Append(bm.fe("OwANAAoA"));
                            bs = style.getBorder(Border.RIGHT).getHtmlDescription();
                            strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAHIAaQBnAGgAdAA6AA=="));
                            strBuf.Append(bs);
                            if ((bs != bm.fe("bgBvAG4AZQA="))) {
                                strBuf.Append(bm.fe("IAA="));
                                strBuf.Append(style.getBorderColor(Border.RIGHT).getHtmlDescription());
                            }
                            strBuf.Append(bm.fe("OwANAAoA"));
                            bs = style.getBorder(Border.BOTTOM).getHtmlDescription();
                            strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAGIAbwB0AHQAbwBtADoA"));
                            strBuf.Append(bs);
                            if ((bs != bm.fe("bgBvAG4AZQA="))) {
                                strBuf.Append(bm.fe("IAA="));
                                strBuf.Append(style.getBorderColor(Border.BOTTOM).getHtmlDescription());
                            }
                            strBuf.Append(bm.fe("OwANAAoA"));
                            bs = style.getBorder(Border.LEFT).getHtmlDescription();
                            strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAGwAZQBmAHQAOgA="));
                            strBuf.Append(bs);
                            if ((bs != bm.fe("bgBvAG4AZQA="))) {
                                strBuf.Append(bm.fe("IAA="));
                                strBuf.Append(style.getBorderColor(Border.LEFT).getHtmlDescription());
                            }
                            strBuf.Append(bm.fe("OwANAAoA"));
                        }
                        strBuf.Append(bm.fe(""));
                        // The background colour is written for every non-empty cell, default or
                        // not.
                        strBuf.Append(style.getBackgroundColor().getHtmlDescription());
                        strBuf.Append(bm.fe("OwANAAoA"));
                        // Shrink-to-fit adds an entry only when it is set. The entry that follows
                        // it is unconditional.
                        if (style.isShrinkToFit()) {
                            strBuf.Append(bm.fe("CQBtAHMAbwAtAHQAZQB4AHQALQBjAG8AbgB0AHIAbwBsADoAcwBoAHIAaQBuAGsAdABvAGYAaQB0ADsADQAKAA=="));
                        }
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAHAAYQB0AHQAZQByAG4AOgBhAHUAdABvACAAbgBvAG4AZQA7AA0ACgA="));
                        // Wrapping picks one of two fixed entries, one for wrapped text and one
                        // for unwrapped text.
                        if (style.getWrap()) {
                            strBuf.Append(bm.fe("CQB3AGgAaQB0AGUALQBzAHAAYQBjAGUAOgBuAG8AcgBtAGEAbAA7AA=="));
                        }
                        else {
                            strBuf.Append(bm.fe("CQB3AGgAaQB0AGUALQBzAHAAYQBjAGUAOgBuAG8AdwByAGEAcAA7AA=="));
                        }
                        // Indentation adds two entries only when it is positive: the indent times
                        // 12, and the raw indent count. An indent of 2 writes 24 and 2; an indent
                        // of 0 writes nothing.
                        indent = style.getIndentation();
                        if ((indent > 0)) {
                            strBuf.Append(bm.fe("DQAKAA=="));
                            strBuf.Append(bm.fe(""));
                            strBuf.Append(System.Convert.ToString((indent * 12)));
                            strBuf.Append(bm.fe("cAB4ADsADQAKAA=="));
                            strBuf.Append(bm.fe("CQBtAHMAbwAtAGMAaABhAHIALQBpAG4AZABlAG4AdAAtAGMAbwB1AG4AdAA6AA=="));
                            strBuf.Append(indent.ToString());
                            strBuf.Append(bm.fe("OwA="));
                        }
                        // Closes this cell's entry, and the next non-empty cell opens a new one
                        // with the next number.
                        strBuf.Append(bm.fe("fQANAAoA"));
                    }
                }
            }
            strBuf.Append(bm.fe("LQAtAD4ADQAKAA=="));
            strBuf.Append(bm.fe("PAAvAFMAVABZAEwARQA+AA0ACgA="));
            strBuf.Append(bm.fe("PAAvAEgARQBBAEQAPgANAAoA"));
            // Page background precedence: backgroundColor is used when non-null, even if an image
            // is also given. backgroundImageFile is used only when the colour is null, and with
            // both null, fixed bm.fe text is written.
            if ((backgroundColor != null)) {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBHAEMATwBMAE8AUgA9ACcA"));
                strBuf.Append(backgroundColor);
            }
            else if ((backgroundImageFile != null)) {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBBAEMASwBHAFIATwBVAE4ARAA9ACcA"));
                strBuf.Append(backgroundImageFile);
            }
            else {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBHAEMATwBMAE8AUgA9ACcAcwBpAGwAdgBlAHIA"));
            }
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe("PABEAEkAVgAgAEkARAA9ACcAWABMACcAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAIAB4ADoAcAB1AGIAbABpAHMAaABzAG8AdQByAGMAZQA9ACcAUwBrAHkAUwBvAGYAIABFAHgAYwBlAGwAIABBAFAASQAgAEQATABMACcAPgANAAoA"));
            strBuf.Append(bm.fe("PABUAEEAQgBMAEUAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAIABCAE8AUgBEAEUAUgA9ACcAMQAnACAAQwBFAEwATABTAFAAQQBDAEkATgBHAD0AJwAyACcAIABDAEUATABMAFAAQQBEAEQASQBOAEcAPQAnADIAJwAgAA=="));
            // The table background follows the same precedence as the page: colour, then image,
            // then a fixed fallback.
            if ((tableColor != null)) {
                strBuf.Append(bm.fe(""));
                strBuf.Append(tableColor);
            }
            else if ((tableImageFile != null)) {
                strBuf.Append(bm.fe(""));
                strBuf.Append(tableImageFile);
            }
            else {
                strBuf.Append(bm.fe(""));
            }
            strBuf.Append(bm.fe("JwAgAEIATwBSAEQARQBSAEMATwBMAE8AUgA9ACcAYgBsAGEAYwBrACcAIABCAE8AUgBEAEUAUgBDAE8ATABPAFIARABBAFIASwA9ACcAcwBpAGwAdgBlAHIAJwAgAEIATwBSAEQARQBSAEMATwBMAE8AUgBMAEkARwBIAFQAPQAnAHcAaABpAHQAZQAnAD4ADQAKADwAVABCAE8ARABZAD4ADQAKAA=="));
            // The top letter row is written unless suppressColLetters is true.
            if ((suppressColLetters != true)) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnACAATgBPAFcAUgBBAFAAPgA="));
                // The corner cell is added only when the leading number column is present, so each
                // letter stays above its own data column.
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAPgA="));
                    strBuf.Append("");
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                // One header cell per output column, labelled from the absolute column index
                // through ColumnToLetters. A range starting at column 3 therefore starts its
                // labels at index 3.
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAPgA="));
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            // The row height is carried from the row-number cell to every data cell in the same
            // row.
            int rowHeight = 0;
            // Reset so the cell pass gives 1 to the first non-empty cell again, matching the style
            // pass.
            styleNumber = 1;
            for (int row = this.startRow; row <= this.endRow; row++) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnAD4A"));
                // Integer division by 15: a stored height of 300 gives 20, and 255 gives 17
                // because the remainder is dropped.
                rowHeight = (datasheet.getRowHeight(row) / 15);
                // The leading number cell shows row + 1, so the zero-based row 0 reads 1.
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe(""));
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                // colArrayCounter walks columnWidths from 0 in step with col, which starts at
                // startCol. Both advance once per column even for empty cells, so the widths never
                // drift.
                int colArrayCounter = 0;
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe("JwA="));
                    // A width is written only when it is positive; otherwise the cell gets no
                    // width text.
                    if (((int)columnWidths[colArrayCounter] > 0)) {
                        strBuf.Append(bm.fe("IABXAEkARABUAEgAPQAnAA=="));
                        strBuf.Append(columnWidths[colArrayCounter].ToString());
                        strBuf.Append(bm.fe("JwA="));
                    }
                    colArrayCounter++;
                    Cell cell = datasheet.getCell(col, row);
                    // Missing or EMPTY cells are finished with fixed text and skipped before a
                    // style number is taken, the same rule the style pass used.
                    if (((cell == null) 
                                || (cell.getType() == CellType.EMPTY))) {
                        strBuf.Append(bm.fe("PgA="));
                        strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                        continue;
                    }
                    // The number appended here refers to the entry created for this cell in the
                    // style pass. It is incremented only for cells that reach this point.
                    strBuf.Append(bm.fe("IABDAEwAQQBTAFMAPQB4AGwA"));
                    strBuf.Append(styleNumber.ToString());
                    styleNumber++;
                    GardeVel.xl.format.CellFormat style = cell.getCellFormat();
                    // Title selection: with useComments on and a comment present, the comment
                    // fills the title and no formula title is added. Without a comment, or with
                    // useComments off, a formula cell gets its formula as the title when
                    // useFormulas is on.
                    if (this.useComments) {
                        if ((cell.getCellFeatures() != null)) {
                            CellFeatures cf = cell.getCellFeatures();
                            if ((cf.getComment() != null)) {
                                strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAA=="));
                                // The comment text goes through a bm.fe substitution and then
                                // WebUtility.HtmlEncode, which turns angle brackets, ampersands
                                // and both quote characters into character references.
                                strBuf.Append(WebUtility.HtmlEncode(cf.getComment().Replace(bm.fe("CgA="), bm.fe("DQA="))));
                                if (style.getWrap()) {
                                    strBuf.Append(bm.fe(""));
                                }
                                else {
                                    strBuf.Append(bm.fe("JwAgAE4ATwBXAFIAQQBQAD4A"));
                                }
                                strBuf.Append(bm.fe("PAAhAFsAaQBmACAAIQBJAEUAXQA+AA=="));
                                strBuf.Append(bm.fe("JgAjADEAMAAwADAAMwA7AA=="));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe("JgAjADEAMAAwADAAMwA7AA=="));
                                strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4A"));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4A"));
                            }
                            else {
                                // The formula title applies to the five formula cell types only.
                                // These are cast to FormulaCell to read the formula, which is
                                // HTML-encoded before insertion.
                                if (this.useFormulas) {
                                    if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                    || (cell.getType() == CellType.STRING_FORMULA)) 
                                                    || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                    || (cell.getType() == CellType.DATE_FORMULA)) 
                                                    || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                        fc = ((FormulaCell)(cell));
                                        formula = WebUtility.HtmlEncode(fc.getFormula());
                                        strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                        strBuf.Append(formula);
                                        strBuf.Append(bm.fe("JwA="));
                                    }
                                }
                                // The cell's wrap setting decides which of two endings closes the
                                // opening tag.
                                if (style.getWrap()) {
                                    strBuf.Append(bm.fe("PgA="));
                                }
                                else {
                                    strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                                }
                            }
                        }
                        else {
                            // Same formula-title logic, reached when useComments is on but the
                            // cell has no features object.
                            if (this.useFormulas) {
                                if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                || (cell.getType() == CellType.STRING_FORMULA)) 
                                                || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                || (cell.getType() == CellType.DATE_FORMULA)) 
                                                || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                    fc = ((FormulaCell)(cell));
                                    formula = WebUtility.HtmlEncode(fc.getFormula());
                                    strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                    strBuf.Append(formula);
                                    strBuf.Append(bm.fe("JwA="));
                                }
                            }
                            if (style.getWrap()) {
                                strBuf.Append(bm.fe("PgA="));
                            }
                            else {
                                strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                            }
                        }
                    }
                    else {
                        // With useComments off, only the formula title can be added.
                        if (this.useFormulas) {
                            if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                            || (cell.getType() == CellType.STRING_FORMULA)) 
                                            || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                            || (cell.getType() == CellType.DATE_FORMULA)) 
                                            || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                fc = ((FormulaCell)(cell));
                                formula = WebUtility.HtmlEncode(fc.getFormula());
                                strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                strBuf.Append(formula);
                                strBuf.Append(bm.fe("JwA="));
                            }
                        }
                        if (style.getWrap()) {
                            strBuf.Append(bm.fe("PgA="));
                        }
                        else {
                            strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                        }
                    }
                    // Value selection by cell type. LABEL uses its contents; NUMBER and
                    // NUMBER_FORMULA go through the number ladder; DATE goes through the date
                    // ladder; ERROR becomes fixed text; BOOLEAN uses its contents upper-cased; any
                    // other type uses its contents unchanged.
                    if ((cell.getType() == CellType.LABEL)) {
                        cellval = cell.getContents();
                    }
                    else if ((((cell.getType() == CellType.NUMBER) 
                                || (cell.getType() == CellType.NUMBER_FORMULA)) 
                                && (cell.getType() != CellType.LABEL))) {
                        // The ladder works on numFormat, a copy of the cell's format string that
                        // some branches rewrite before use.
                        numFormat = style.getFormat().getFormatString();
                        int decimals = 0;
                        if ((numFormat != null)) {
                            // decimals is the count from CountDecimalZeros for this format, and it
                            // sets the precision of the formats built from it below.
                            decimals = this.CountDecimalZeros(numFormat);
                            // A format starting with this bm.fe prefix is replaced by a fixed
                            // bm.fe pattern, which is then widened. Each match of the first bm.fe
                            // target becomes a bm.fe prefix followed by decimals '#' characters,
                            // and each match of the second becomes that prefix followed by
                            // decimals '0' characters.
                            if (numFormat.StartsWith(bm.fe("KAAjACwAIwAjACMALgAjACkAOwAoACMALAAjACMAIwAuACMAKQA7ACMALAAjACMAIwAwAC4AMA"))) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = bm.fe("IwAsACMAIwAjAC4AIwA7ACgAIwAsACMAIwAjAC4AIwApADsAIwAsACMAIwAwAC4AMAA=");
                                // The hash replacement runs before the zero replacement, so the
                                // zero step sees the pattern already widened by the first.
                                numFormat = numFormat.Replace(bm.fe("LgAjAA=="), (bm.fe("LgA=") + hashes));
                                numFormat = numFormat.Replace(bm.fe("LgAwAA=="), (bm.fe("LgA=") + zeros));
                            }
                            else if ((numFormat.IndexOf(bm.fe("_);\\(0.")) > -1)) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = bm.fe("IwAuACMAOwAoACMALgAjACkAOwAwAC4AMAA=");
                                numFormat = numFormat.Replace(bm.fe("LgAjAA=="), (bm.fe("LgA=") + hashes));
                                numFormat = numFormat.Replace(bm.fe("LgAwAA=="), (bm.fe("LgA=") + zeros));
                            }
                        }
                        // The raw contents are the starting point for every number branch. A
                        // leading bm.fe prefix is first swapped for a shorter bm.fe prefix.
                        cellval = cell.getContents();
                        if (cellval.StartsWith(bm.fe("LQAsAA=="))) {
                            cellval = cellval.Replace(bm.fe("LQAsAA=="), bm.fe("LQA="));
                        }
                        // The branches below are tested in order and the first match wins, so a
                        // format matching two tests is handled by the earlier one. Moving a test
                        // changes the output for such formats.
                        if ((numFormat == bm.fe("QAA="))) {
                            cellval = cellval.Replace(bm.fe("LAA="), "");
                        }
                        else if ((numFormat.IndexOf(bm.fe("RQArAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                        else if ((numFormat.IndexOf(bm.fe("PwAvAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(bm.fe("TgAzAA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("JAA=")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("TgA=") + decimals.ToString()));
                            if (cellval.StartsWith(bm.fe("LQA="))) {
                                cellval = cellval.Replace(bm.fe("LQA="), bm.fe("LQAkAA=="));
                            }
                            else {
                                cellval = (bm.fe("JAA=") + cellval);
                            }
                            // Both negative adjustments are independent if statements, so a format
                            // carrying both markers gets both, the second applied to the result of
                            // the first.
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf(bm.fe("KAA=")) > -1)) {
                                    cellval = (bm.fe("KAA=") + cellval.Replace(bm.fe("LQA="), "") + bm.fe("KQA="));
                                }
                                if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                    cellval = cellval.Replace(bm.fe("LQA="), "");
                                }
                            }
                        }
                        else if ((numFormat.IndexOf(bm.fe("JQA=")) > -1)) {
                            // The format string is a bm.fe prefix followed by decimals.
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("UAA=") + decimals.ToString()));
                        }
                        else if ((numFormat.IndexOf(bm.fe("XwApAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("TgA=") + decimals.ToString()));
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf(bm.fe("KAA=")) > -1)) {
                                    cellval = (bm.fe("KAA=") + cellval.Replace(bm.fe("LQA="), "") + bm.fe("KQA="));
                                }
                                else if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                    cellval = cellval.Replace(bm.fe("LQA="), "");
                                }
                            }
                        }
                        else if (numFormat.StartsWith(bm.fe("WwA8AD0AOQA5ADkAOQA5ADkAOQBdACMAIwAjAA=="))) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(bm.fe("KAAjACMAIwApACAAIwAjACMALQAjACMAIwAjAA=="));
                        }
                        else {
                            // Fallback: one bm.fe marker is stripped, and the rest is applied as a
                            // .NET custom numeric format. Characters that .NET does not treat as
                            // format specifiers are copied literally into the result.
                            if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                numFormat = numFormat.Replace(bm.fe("WwBSAGUAZABdAA=="), "");
                            }
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                    }
                    else if ((cell.getType() == CellType.DATE)) {
                        // Dates reparse the displayed contents with Convert.ToDateTime under the
                        // current culture, which throws FormatException if the contents are not a
                        // recognizable date.
                        numFormat = style.getFormat().getFormatString();
                        cellval = cell.getContents();
                        dt = Convert.ToDateTime(cellval);
                        // The fragment tests run in order and the first match wins, so a format
                        // containing several tested fragments gets the earliest one's output.
                        if ((numFormat.IndexOf(bm.fe("bQBtAC8AZABkAC8AeQB5AA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAC8AZABkAC8AeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQAZAAvAHkAeQA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQAvAGQAZAAvAHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBtAFwALQB5AHkAOwBAAA")) != -1)) {
                            cellval = (dt.ToString(bm.fe("TQBNAE0A")).Substring(0, 1) + (bm.fe("LQA=") + dt.ToString(bm.fe("eQB5AA=="))));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBcAC0AeQB5AA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ATQAtAHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBtADsAQAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0A")).Substring(0, 1);
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkAeQB5AA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkAeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AXAAtAHkAeQA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAC0AeQB5AHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AXAAtAHkAeQA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAC0AeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AXAAtAHkAeQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ALQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQAOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQAvAGQA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABkAGQAZABcACwAXABtAG0AbQBtAFwALABcAHkAeQB5AHkAOwBAAA")) != -1)) {
                            cellval = dt.ToLongDateString();
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBcACAAZABcACwAIAB5AHkAeQB5ADsAQAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ATQAgAGQALAAgAHkAeQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQALwB5AHkAXAAgAGgAOgBtAG0AXAAgAEEATQAvAFAATQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZwA=")).Replace(bm.fe("LwAyADAA"), bm.fe("LwA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQBcACAAQQBNAC8AUABNAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("aAA6AG0AbQA6AHMAcwBcACAAQQBNAC8AUABNAA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA6AHMAcwBcACAAQQBNAC8AUABNAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("VAA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQBcACAAQQBNAC8AUABNADsAQAA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("dAA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA6AHMAcwA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA6AHMAcwA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtADoAcwBzAC4AMAA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("bQBtADoAcwBzAC4AMAA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("WwBoAF0AOgBtAG0AOgBzAHMAOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA6AHMAcwA="));
                        }
                        else {
                            // No fragment matched, so the culture's short date pattern is used,
                            // which drops any time of day.
                            cellval = dt.ToShortDateString();
                        }
                    }
                    else if ((cell.getType() == CellType.ERROR)) {
                        // Error cells show fixed text instead of their contents.
                        cellval = bm.fe("IwBFAFIAUgA=");
                    }
                    else if ((cell.getType() == CellType.BOOLEAN)) {
                        // Boolean contents are upper-cased with the current culture's rules.
                        cellval = cell.getContents().ToUpper();
                    }
                    else {
                        cellval = cell.getContents();
                    }
                    // Encoding happens before the link tests, so both regular expressions see
                    // entity-encoded text. The encoded text is what appears both inside the link
                    // and as its label.
                    cellval = WebUtility.HtmlEncode(cellval);
                    // The e-mail test is tried first, so a value matching both patterns becomes a
                    // mailto link.
                    if (this.IsEmailAddress(cellval)) {
                        cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAG0AYQBpAGwAdABvADoA") + cellval + bm.fe("JwA+") + cellval + bm.fe("PAAvAEEAPgA="));
                    }
                    else if (this.IsUrl(cellval)) {
                        // Two link forms differ only in the text following the target;
                        // newBrowserWindow selects between them.
                        if (this.newBrowserWindow) {
                            cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAA==") + cellval + bm.fe("JwA+") + cellval + bm.fe("PAAvAEEAPgA="));
                        }
                        else {
                            cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAA==") + cellval + bm.fe("JwAgAFQAQQBSAEcARQBUAD0AJwBfAHAAYQByAGUAbgB0ACcAPgA=") + cellval + bm.fe("PAAvAEEAPgA="));
                        }
                    }
                    // Font effects wrap the finished value. Struck-out text gets an outer wrapper,
                    // with a superscript or subscript wrapper inside it when the script style's
                    // description matches. Without strike-out, only the script wrapper, if any, is
                    // used.
                    if (style.getFont().isStruckout()) {
                        if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AHAAZQByAA=="))) {
                            strBuf.Append(bm.fe("PABTAD4APABTAFUAUAA+AA=="));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAVQBQAD4APAAvAFMAPgA="));
                        }
                        else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AGIA"))) {
                            strBuf.Append(bm.fe("PABTAD4APABTAFUAQgA+AA=="));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAVQBCAD4APAAvAFMAPgA="));
                        }
                        else {
                            strBuf.Append(bm.fe("PABTAD4A"));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAPgA="));
                        }
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AHAAZQByAA=="))) {
                        strBuf.Append(bm.fe("PABTAFUAUAA+AA=="));
                        strBuf.Append(cellval);
                        strBuf.Append(bm.fe("PAAvAFMAVQBQAD4A"));
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AGIA"))) {
                        strBuf.Append(bm.fe("PABTAFUAQgA+AA=="));
                        strBuf.Append(cellval);
                        strBuf.Append(bm.fe("PAAvAFMAVQBCAD4A"));
                    }
                    else {
                        // A normal script style leaves the value unwrapped.
                        strBuf.Append(cellval);
                    }
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                // A trailing number cell repeats the row's height and the row + 1 label. It is
                // added even when suppressRowNumbers hides the leading one.
                if (this.rowNumbersAtRight) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe(""));
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            // The bottom letter row mirrors the top one, including the corner cell only when the
            // leading number column exists.
            if (this.colLettersAtBottom) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnACAATgBPAFcAUgBBAFAAPgA="));
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAPgA="));
                    strBuf.Append("");
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAPgA="));
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            strBuf.Append(bm.fe("PAAvAFQAQgBPAEQAWQA+AA0ACgA8AC8AVABBAEIATABFAD4ADQAKADwALwBEAEkAVgA+AA0ACgA8AC8AQgBPAEQAWQA+AA0ACgA8AC8ASABUAE0ATAA+AA=="));
            // The whole document is written at once. Flush pushes it through the encoder, and
            // Close also closes the caller's stream.
            writer.Write(strBuf.ToString());
            writer.Flush();
            writer.Close();
        }
        
        /// <summary> <p>Create an HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="htmlFile">The output HTML file - file name and where required the directory path.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        public void CreateHtmlFile(String htmlFile, String heading, String title) {
            using FileStream dest = new FileStream(htmlFile, FileMode.Create, FileAccess.Write);
            // Same overload pattern as the styled file methods: the file is created or truncated,
            // and the stream overload closes it.
            this.CreateHtmlFile(dest, heading, title, bm.fe(""), "", bm.fe(""), "");
        }
        
        /// <summary> <p>Create an HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="htmlFile">The output HTML file - file name and where required the directory path.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        /// <param name="backgroundColor">The HTML page background colour - default silver.</param>
        /// <param name="backgroundImageFile">The HTML page background image - default none.</param>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        public void CreateHtmlFile(String htmlFile, String heading, String title, String backgroundColor, String backgroundImageFile, String tableColor, String tableImageFile) {
            using FileStream dest = new FileStream(htmlFile, FileMode.Create, FileAccess.Write);
            // Arguments pass through unchanged; null colours let the matching image argument take
            // effect.
            this.CreateHtmlFile(dest, heading, title, backgroundColor, backgroundImageFile, tableColor, tableImageFile);
        }
        
        /// <summary> <p>Create an HTML File Stream.</p></summary>
        /// <param name="ostream">The output HTML file stream.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        public void CreateHtmlFile(Stream ostream, String heading, String title) {
            // Forwards to the full overload with fixed colour values and empty image names, and
            // the stream ends up closed.
            this.CreateHtmlFile(ostream, heading, title, bm.fe(""), "", bm.fe(""), "");
        }
        
        /// <summary> <p>Create an HTML File [*.htm] from the required data range - Header contains Worksheet Name.</p></summary>
        /// <param name="ostream">The output HTML file stream.</param>
        /// <param name="heading">The HTML Heading (center of page) - inserted prior to Sheet HTML infomation.</param>
        /// <param name="title">The HTML Title - Single line HTML string.</param>
        /// <param name="backgroundColor">The HTML page background colour - default silver.</param>
        /// <param name="backgroundImageFile">The HTML page background image - default none.</param>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        public void CreateHtmlFile(Stream ostream, String heading, String title, String backgroundColor, String backgroundImageFile, String tableColor, String tableImageFile) {
            // This method repeats the sheet lookup and bound expansion of the styled file method,
            // then writes a table whose formatting lives in tag attributes instead of a separate
            // style block.
            Sheet datasheet;
            if ((this.sheetName != null)) {
                datasheet = this.workbook.getSheet(this.sheetName);
            }
            else {
                datasheet = this.workbook.getSheet(this.sheet);
            }
            if ((datasheet == null)) {
                throw new Exception("Unable to get sheet - check name/number");
            }
            // The same write-back of expanded bounds: a later call on this object reuses them.
            if ((this.endRow == -1)) {
                this.endRow = (datasheet.getRows() - 1);
            }
            // Rows of 2, 7 and 7 cells make endCol 6; all-empty rows make it -1 and emit no data
            // columns.
            if ((this.endCol == -1)) {
                int col = 0;
                for (int row = this.startRow; row <= this.endRow; row++) {
                    if (datasheet.getRow(row).Length > col) {
                        col = datasheet.getRow(row).Length;
                    }
                }
                this.endCol = (col - 1);
            }
            String cellval;
            string numFormat;
            double dd;
            DateTime dt;
            string formula;
            FormulaCell fc;
            // "unicode" is the .NET name for UTF-16 little-endian. The output therefore uses two
            // bytes per basic character, and the StreamWriter writes a byte-order mark first when
            // the stream starts at position 0.
            StreamWriter writer = new StreamWriter(ostream, Encoding.GetEncoding("unicode"));
            StringBuilder strBuf = new StringBuilder();
            // The heading is written inside HEAD, before TITLE, centred and in bold. Both heading
            // and title go in without encoding.
            strBuf.Append("<HTML>\r\n<HEAD>\r\n<CENTER><STRONG>");
            strBuf.Append(heading);
            strBuf.Append("</STRONG></CENTER>\r\n<TITLE>");
            strBuf.Append(title);
            strBuf.Append("</TITLE><BR>\r\n");
            // Widths here add 10 instead of 2 to the scaled column width: a width of 10 gives
            // 81.36, truncated to 81.
            ArrayList columnWidths = new ArrayList();
            for (int col = this.startCol; col <= this.endCol; col++) {
                int pixelWidth = ((int)(((datasheet.getColumnWidth(col) * 7.136) 
                                + 10)));
                columnWidths.Add(pixelWidth);
            }
            strBuf.Append("</HEAD>\r\n");
            // Same colour-over-image precedence as the styled page. With both null, the body falls
            // back to silver.
            if ((backgroundColor != null)) {
                strBuf.Append("<BODY BGCOLOR='");
                strBuf.Append(backgroundColor);
            }
            else if ((backgroundImageFile != null)) {
                strBuf.Append("<BODY BACKGROUND='");
                strBuf.Append(backgroundImageFile);
            }
            else {
                strBuf.Append("<BODY BGCOLOR=\'silver");
            }
            strBuf.Append("\'>\r\n");
            // The container DIV is centred and carries a custom x:publishsource attribute that
            // browsers do not act on.
            strBuf.Append("<DIV ID=\'XL\' ALIGN=\'CENTER\' x:publishsource=\'GardeVel Excel API DLL\'>\r\n");
            // Border, spacing and padding are fixed here. Only the table background comes from the
            // arguments, and the three border colours are fixed in the attribute text closed
            // below.
            strBuf.Append("<TABLE ALIGN=\'CENTER\' BORDER=\'1\' CELLSPACING=\'2\' CELLPADDING=\'2\' ");
            if ((tableColor != null)) {
                strBuf.Append("BGCOLOR=\'");
                strBuf.Append(tableColor);
            }
            else if ((tableImageFile != null)) {
                strBuf.Append("BACKGROUND=\'");
                strBuf.Append(tableImageFile);
            }
            else {
                strBuf.Append("BGCOLOR=\'lightgrey");
            }
            strBuf.Append("\' BORDERCOLOR=\'black\' BORDERCOLORDARK=\'silver\' BORDERCOLORLIGHT=\'white\'>\r\n<TBODY>\r\n");
            // Header row of column letters; its corner cell appears only when row numbers are on
            // the left.
            if ((suppressColLetters != true)) {
                strBuf.Append("<TR ALIGN=\'RIGHT\' NOWRAP>");
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD>");
                    strBuf.Append("");
                    strBuf.Append("</TD>");
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'>");
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            int rowHeight = 0;
            for (int row = this.startRow; row <= this.endRow; row++) {
                strBuf.Append("<TR ALIGN=\'RIGHT\'>");
                // Same height conversion as the styled output: the stored height divided by 15,
                // with the remainder dropped.
                rowHeight = (datasheet.getRowHeight(row) / 15);
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'>");
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append("</TD>");
                }
                // The width index restarts at 0 for every row.
                int colArrayCounter = 0;
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'");
                    // The width comes from the precomputed list by position, not by column number.
                    if (((int)columnWidths[colArrayCounter] > 0)) {
                        strBuf.Append(" WIDTH=\'");
                        strBuf.Append(columnWidths[colArrayCounter].ToString());
                        strBuf.Append("\'");
                    }
                    colArrayCounter++;
                    Cell cell = datasheet.getCell(col, row);
                    // Empty or missing cells become an empty table cell that still carries height
                    // and width, so the columns keep their size.
                    if (((cell == null) 
                                || (cell.getType() == CellType.EMPTY))) {
                        strBuf.Append(">");
                        strBuf.Append("</TD>");
                        continue;
                    }
                    GardeVel.xl.format.CellFormat style = cell.getCellFormat();
                    String alignment = style.getAlignment().getDescription();
                    // Horizontal alignment: the four named descriptions map to the matching ALIGN
                    // values. For any other description, NUMBER cells align right and LABEL cells
                    // align left, while other types get no ALIGN and follow the row's
                    // ALIGN='RIGHT'.
                    switch (alignment) {
                        case "left":
                            strBuf.Append(" ALIGN=\'LEFT\'");
                            break;
                        case "right":
                            strBuf.Append(" ALIGN=\'RIGHT\'");
                            break;
                        case "center":
                            strBuf.Append(" ALIGN=\'CENTER\'");
                            break;
                        case "justify":
                            strBuf.Append(" ALIGN=\'JUSTIFY\'");
                            break;
                        default:
                            if ((cell.getType() == CellType.NUMBER)) {
                                strBuf.Append(" ALIGN=\'RIGHT\'");
                            }
                            else if ((cell.getType() == CellType.LABEL)) {
                                strBuf.Append(" ALIGN=\'LEFT\'");
                            }
                            break;
                    }
                    String verticalAlignment = style.getVerticalAlignment().getDescription();
                    // Vertical alignment maps top, center and bottom to TOP, MIDDLE and BOTTOM;
                    // other descriptions add nothing.
                    switch (verticalAlignment) {
                        case "top":
                            strBuf.Append(" VALIGN=\'TOP\'");
                            break;
                        case "center":
                            strBuf.Append(" VALIGN=\'MIDDLE\'");
                            break;
                        case "bottom":
                            strBuf.Append(" VALIGN=\'BOTTOM\'");
                            break;
                    }
                    GardeVel.xl.format.Color cellBackground = style.getBackgroundColor();
                    // A background is written only when the description differs from
                    // "defaultbackground", so default cells show the table colour behind them.
                    if ((cellBackground.getHtmlDescription() != "defaultbackground")) {
                        strBuf.Append((" BGCOLOR=\'" 
                                        + (cellBackground.getHtmlDescription() + "\'")));
                    }
                    // Title selection works as in the styled output: a comment, when enabled and
                    // present, takes the title; otherwise a formula title may be added.
                    if (this.useComments) {
                        if ((cell.getCellFeatures() != null)) {
                            CellFeatures cf = cell.getCellFeatures();
                            if ((cf.getComment() != null)) {
                                strBuf.Append(" TITLE=\'");
                                // Line feeds in the comment become carriage returns before
                                // encoding. The encoded text sits inside a single-quoted
                                // attribute, and WebUtility.HtmlEncode turns apostrophes into
                                // character references, so the attribute stays intact.
                                strBuf.Append(WebUtility.HtmlEncode(cf.getComment().Replace("\n", "\r")));
                                if (style.getWrap()) {
                                    strBuf.Append("\'>");
                                }
                                else {
                                    strBuf.Append("\' NOWRAP>");
                                }
                                // Three conditional-comment blocks choose the comment mark.
                                // Browsers that ignore conditional comments show only the first
                                // check mark, version 7 of the browser that reads them shows the
                                // second, and earlier versions show a disabled, checked checkbox.
                                // The cell value still follows the mark.
                                strBuf.Append("<![if !IE]>");
                                strBuf.Append("&#10003;");
                                strBuf.Append("<![endif]>");
                                strBuf.Append("<!--[if IE 7]>");
                                strBuf.Append("&#10003;");
                                strBuf.Append("<![endif]-->");
                                strBuf.Append("<!--[if lt IE 7]>");
                                strBuf.Append("<input type=\'checkbox\' disabled=\'disabled\' checked=\'checked\' />");
                                strBuf.Append("<![endif]-->");
                            }
                            else {
                                // The five formula cell types qualify. Each is cast to
                                // FormulaCell, and its formula is encoded and written after
                                // "Formula: " in the title.
                                if (this.useFormulas) {
                                    if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                    || (cell.getType() == CellType.STRING_FORMULA)) 
                                                    || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                    || (cell.getType() == CellType.DATE_FORMULA)) 
                                                    || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                        fc = ((FormulaCell)(cell));
                                        formula = WebUtility.HtmlEncode(fc.getFormula());
                                        strBuf.Append(" TITLE=\'Formula: ");
                                        strBuf.Append(formula);
                                        strBuf.Append("\'");
                                    }
                                }
                                if (style.getWrap()) {
                                    strBuf.Append(">");
                                }
                                else {
                                    strBuf.Append(" NOWRAP>");
                                }
                            }
                        }
                        else {
                            // Reached when comments are enabled but the cell has no features
                            // object; only the formula title can apply.
                            if (this.useFormulas) {
                                if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                || (cell.getType() == CellType.STRING_FORMULA)) 
                                                || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                || (cell.getType() == CellType.DATE_FORMULA)) 
                                                || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                    fc = ((FormulaCell)(cell));
                                    formula = WebUtility.HtmlEncode(fc.getFormula());
                                    strBuf.Append(" TITLE=\'Formula: ");
                                    strBuf.Append(formula);
                                    strBuf.Append("\'");
                                }
                            }
                            if (style.getWrap()) {
                                strBuf.Append(">");
                            }
                            else {
                                strBuf.Append(" NOWRAP>");
                            }
                        }
                    }
                    else {
                        // With comments disabled, the formula title and the wrap choice are the
                        // only additions to the opening tag.
                        if (this.useFormulas) {
                            if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                            || (cell.getType() == CellType.STRING_FORMULA)) 
                                            || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                            || (cell.getType() == CellType.DATE_FORMULA)) 
                                            || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                fc = ((FormulaCell)(cell));
                                formula = WebUtility.HtmlEncode(fc.getFormula());
                                strBuf.Append(" TITLE=\'Formula: ");
                                strBuf.Append(formula);
                                strBuf.Append("\'");
                            }
                        }
                        if (style.getWrap()) {
                            strBuf.Append(">");
                        }
                        else {
                            strBuf.Append(" NOWRAP>");
                        }
                    }
                    // Null means "use the font colour". The number branches set it to "red" when a
                    // [Red] format shows a negative value.
                    string cellFontColourHtml = null;
                    // Labels keep their contents as stored; they are encoded later like every
                    // other value.
                    if ((cell.getType() == CellType.LABEL)) {
                        cellval = cell.getContents();
                    }
                    else if ((((cell.getType() == CellType.NUMBER) 
                                || (cell.getType() == CellType.NUMBER_FORMULA)) 
                                && (cell.getType() != CellType.LABEL))) {
                        // Number ladder: numFormat is the cell's format string and may be
                        // rewritten before the tests below.
                        numFormat = style.getFormat().getFormatString();
                        int decimals = 0;
                        if ((numFormat != null)) {
                            // decimals sets the precision used by the N and P formats below.
                            decimals = this.CountDecimalZeros(numFormat);
                            // Formats starting with "(#,##0." are replaced by a three-section .NET
                            // custom format for positive, negative and zero values. With decimals
                            // 2 it becomes "#,###.##;(#,###.##);#,##0.00", so negatives show in
                            // parentheses without a minus sign.
                            if (numFormat.StartsWith("(#,##0.")) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = "#,###.#;(#,###.#);#,##0.0";
                                numFormat = numFormat.Replace(".#", ("." + hashes));
                                numFormat = numFormat.Replace(".0", ("." + zeros));
                            }
                            else if ((numFormat.IndexOf("_);\\(0.") > -1)) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = "#.#;(#.#);0.0";
                                numFormat = numFormat.Replace(".#", ("." + hashes));
                                numFormat = numFormat.Replace(".0", ("." + zeros));
                            }
                        }
                        // Contents starting with "-," lose the comma, so "-,123" becomes "-123"
                        // before parsing.
                        cellval = cell.getContents();
                        if (cellval.StartsWith("-,")) {
                            cellval = cellval.Replace("-,", "-");
                        }
                        // The text format "@", matched exactly, skips numeric formatting and only
                        // removes commas: "1,234,567" becomes "1234567".
                        if ((numFormat == "@")) {
                            cellval = cellval.Replace(",", "");
                        }
                        else if ((numFormat.IndexOf("E+") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                        else if ((numFormat.IndexOf("?/") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("N3");
                        }
                        else if ((numFormat.IndexOf("$") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(("N" + decimals.ToString()));
                            if (cellval.StartsWith("-")) {
                                cellval = cellval.Replace("-", "-$");
                            }
                            else {
                                cellval = ("$" + cellval);
                            }
                            // The negative adjustments are independent. A "(" in the format wraps
                            // the value in parentheses and removes every minus, giving
                            // "($1,234.50)"; "[Red]" removes the minus and requests red text.
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf("(") > -1)) {
                                    cellval = ("(" + (cellval.Replace("-", "") + ")"));
                                }
                                if ((numFormat.IndexOf("[Red]") > -1)) {
                                    cellval = cellval.Replace("-", "");
                                    cellFontColourHtml = "red";
                                }
                            }
                        }
                        else if ((numFormat.IndexOf("%") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("P" + decimals.ToString());
                        }
                        else if ((numFormat.IndexOf("_)") != -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(("N" + decimals.ToString()));
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf("(") > -1)) {
                                    cellval = ("(" + (cellval.Replace("-", "") + ")"));
                                }
                                if ((numFormat.IndexOf("[Red]") > -1)) {
                                    cellval = cellval.Replace("-", "");
                                    cellFontColourHtml = "red";
                                }
                            }
                        }
                        else if (numFormat.StartsWith("[<=9999999]###")) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("(###) ###-####");
                        }
                        else {
                            dd = Convert.ToDouble(cellval);
                            // Fallback: "[Red]" is removed so it is not copied literally into the
                            // output, red is requested for negatives, and the rest is applied as a
                            // .NET custom format. "0.00" turns 3.14159 into "3.14".
                            if ((numFormat.IndexOf("[Red]") > -1)) {
                                numFormat = numFormat.Replace("[Red]", "");
                                if ((dd < 0)) {
                                    cellFontColourHtml = "red";
                                }
                            }
                            cellval = dd.ToString(numFormat);
                        }
                    }
                    else if ((cell.getType() == CellType.DATE)) {
                        // Date ladder: the contents are reparsed with Convert.ToDateTime under the
                        // current culture, then the format string is searched for known fragments
                        // in order.
                        numFormat = style.getFormat().getFormatString();
                        cellval = cell.getContents();
                        dt = Convert.ToDateTime(cellval);
                        // "mm/dd/yy" is tested before "m/dd/yy" because the first contains the
                        // second. Swapping them would send two-digit-month formats to the
                        // single-digit output.
                        if ((numFormat.IndexOf("mm/dd/yy") != -1)) {
                            cellval = dt.ToString("MM/dd/yy");
                        }
                        else if ((numFormat.IndexOf("m/dd/yy") != -1)) {
                            cellval = dt.ToString("M/dd/yy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm;@") != -1)) {
                            cellval = dt.ToString("d-MMM");
                        }
                        else if ((numFormat.IndexOf("mmmmm\\-yy;@") != -1)) {
                            // Five m's in the sheet format stand for the month's initial, so the
                            // first character of the abbreviated month name is used, followed by a
                            // dash and the two-digit year.
                            cellval = (dt.ToString("MMM").Substring(0, 1) + ("-" + dt.ToString("yy")));
                        }
                        else if ((numFormat.IndexOf("mmmm\\-yy;@") != -1)) {
                            cellval = dt.ToString("MMMM-yy");
                        }
                        else if ((numFormat.IndexOf("mmmmm;@") != -1)) {
                            cellval = dt.ToString("MMM").Substring(0, 1);
                        }
                        else if ((numFormat.IndexOf("dd\\-mmm\\-yyyy") != -1)) {
                            cellval = dt.ToString("dd-MMM-yyyy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm\\-yyyy") != -1)) {
                            cellval = dt.ToString("d-MMM-yyyy");
                        }
                        else if ((numFormat.IndexOf("dd\\-mmm\\-yy") != -1)) {
                            cellval = dt.ToString("dd-MMM-yy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm\\-yy") != -1)) {
                            cellval = dt.ToString("d-MMM-yy");
                        }
                        else if ((numFormat.IndexOf("mmm\\-yy;@") != -1)) {
                            cellval = dt.ToString("MMM-yy");
                        }
                        else if ((numFormat.IndexOf("m/d;@") != -1)) {
                            cellval = dt.ToString("M/d");
                        }
                        else if ((numFormat.IndexOf("dddd\\,\\ mmmm\\ dd\\,\\ yyyy") != -1)) {
                            cellval = dt.ToLongDateString();
                        }
                        else if ((numFormat.IndexOf("mmmm\\ d\\,\\ yyyy;@") != -1)) {
                            cellval = dt.ToString("MMMM d, yyyy");
                        }
                        else if ((numFormat.IndexOf("m/d/yy\\ h:mm\\ AM/PM;@") != -1)) {
                            // The culture's general short date-and-time pattern is used, and "/20"
                            // is replaced by "/". This shortens a four-digit year that starts with
                            // 20 to two digits when the culture separates date parts with a slash.
                            cellval = dt.ToString("g").Replace("/20", "/");
                        }
                        else if ((numFormat.IndexOf("m/d/yy\\ h:mm;@") != -1)) {
                            cellval = dt.ToString("M/d/yy HH:mm");
                        }
                        else if ((numFormat.IndexOf("h:mm:ss\\ AM/PM") != -1)) {
                            // T and t are the culture's long and short time patterns, so the
                            // appearance of AM/PM follows the culture rather than the sheet
                            // format.
                            cellval = dt.ToString("T");
                        }
                        else if ((numFormat.IndexOf("h:mm\\ AM/PM;@") != -1)) {
                            cellval = dt.ToString("t");
                        }
                        else if ((numFormat.IndexOf("h:mm;@") != -1)) {
                            cellval = dt.ToString("H:mm");
                        }
                        else if ((numFormat.IndexOf("h:mm:ss;@") != -1)) {
                            cellval = dt.ToString("H:mm:ss");
                        }
                        else if ((numFormat.IndexOf("mm:ss.0;@") != -1)) {
                            cellval = dt.ToString("mm:ss.0");
                        }
                        else if ((numFormat.IndexOf("[h]:mm:ss;@") != -1)) {
                            cellval = dt.ToString("H:mm:ss");
                        }
                        else {
                            // Unmatched formats fall back to the culture's short date pattern.
                            cellval = dt.ToShortDateString();
                        }
                    }
                    else if ((cell.getType() == CellType.ERROR)) {
                        cellval = "#ERR";
                    }
                    else if ((cell.getType() == CellType.BOOLEAN)) {
                        // Upper-casing follows the current culture.
                        cellval = cell.getContents().ToUpper();
                    }
                    else {
                        cellval = cell.getContents();
                    }
                    // Encoding comes before link detection, so the link target and the label both
                    // hold the encoded text.
                    cellval = WebUtility.HtmlEncode(cellval);
                    // A value matching IsEmailAddress gets a mailto link. Otherwise, a value
                    // matching IsUrl gets a link whose target is chosen by newBrowserWindow.
                    if (this.IsEmailAddress(cellval)) {
                        cellval = ("<A HREF = \'mailto:" + cellval + "\'>" + cellval + "</A>");
                    }
                    else if (this.IsUrl(cellval)) {
                        if (this.newBrowserWindow) {
                            cellval = ("<A HREF = \'" + cellval + "\' TARGET=\'_new\'>" + cellval + "</A>");
                        }
                        else {
                            cellval = ("<A HREF = \'" + cellval + "\' TARGET=\'_parent\'>" + cellval + "</A>");
                        }
                    }
                    else {
                        // Only non-link values get font styling: a weight above 400 adds STRONG,
                        // and the P element sets the family, size and colour.
                        if ((style.getFont().getBoldWeight() > 400)) {
                            cellval = ("<STRONG>" + (cellval + "</STRONG>"));
                        }
                        // The font size is written as a percentage equal to eight times the point
                        // size: 10 points gives 80%, and 12 points gives 96%.
                        int pointsize = (style.getFont().getPointSize() * 8);
                        // A red request from a [Red] branch wins over the font colour.
                        if ((cellFontColourHtml == null)) {
                            cellFontColourHtml = style.getFont().getColor().getHtmlDescription();
                        }
                        cellval = ("<P STYLE=\'font-family:" + style.getFont().getName() + ";font-size:" + pointsize.ToString() + "%;color:" + cellFontColourHtml + "\'>" + cellval + "</P>");
                    }
                    // The strike-out and script wrappers go around whatever was built, whether a
                    // link or a styled paragraph.
                    if (style.getFont().isStruckout()) {
                        if ((style.getFont().getScriptStyle().getDescription() == "super")) {
                            strBuf.Append("<S><SUP>");
                            strBuf.Append(cellval);
                            strBuf.Append("</SUP></S>");
                        }
                        else if ((style.getFont().getScriptStyle().getDescription() == "sub")) {
                            strBuf.Append("<S><SUB>");
                            strBuf.Append(cellval);
                            strBuf.Append("</SUB></S>");
                        }
                        else {
                            strBuf.Append("<S>");
                            strBuf.Append(cellval);
                            strBuf.Append("</S>");
                        }
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == "super")) {
                        strBuf.Append("<SUP>");
                        strBuf.Append(cellval);
                        strBuf.Append("</SUP>");
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == "sub")) {
                        strBuf.Append("<SUB>");
                        strBuf.Append(cellval);
                        strBuf.Append("</SUB>");
                    }
                    else {
                        strBuf.Append(cellval);
                    }
                    strBuf.Append("</TD>");
                }
                // Trailing row number, added regardless of suppressRowNumbers.
                if (this.rowNumbersAtRight) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'>");
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            // Bottom letter row, with the same corner-cell rule as the top one.
            if (this.colLettersAtBottom) {
                strBuf.Append("<TR ALIGN=\'RIGHT\' NOWRAP>");
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD>");
                    strBuf.Append("");
                    strBuf.Append("</TD>");
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'>");
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            // Closes the table, container, body and document. The writer is then flushed and
            // closed, which also closes the stream.
            strBuf.Append("</TBODY>\r\n</TABLE>\r\n</DIV>\r\n</BODY>\r\n</HTML>");
            writer.Write(strBuf.ToString());
            writer.Flush();
            writer.Close();
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateStyledHtmlTable() {
            // Defaults: the empty-string and null arguments pass through to the full overload,
            // with border 1, spacing 2 and padding 2. The ID and several colours come from bm.fe.
            return this.CreateStyledHtmlTable(bm.fe(""), null, bm.fe(""), null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), 1, 2, 2, bm.fe(""));
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.' </p></summary>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateStyledHtmlTable(String tableColor) {
            // Only the table colour comes from the caller; everything else matches the
            // parameterless overload.
            return this.CreateStyledHtmlTable(bm.fe(""), null, tableColor, null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), 1, 2, 2, bm.fe(""));
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <param name="border">The HTML Table Border size (pixels) - default 1.</param>
        /// <param name="cellSpacing">The HTML Cell Spacing (pixels) - default 2.</param>
        /// <param name="cellPadding">The HTML Inner Cell Padding (pixels) - default 2.</param>
        /// <param name="id">The HTML Table ID - default Table1.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateStyledHtmlTable(int border, int cellSpacing, int cellPadding, String id) {
            // Border, spacing, padding and ID come from the caller. Inside the full overload,
            // negative numbers are replaced by fallbacks and a null ID gets one too.
            return this.CreateStyledHtmlTable(bm.fe(""), null, bm.fe(""), null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), border, cellSpacing, cellPadding, id);
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <param name="backgroundColor">The HTML page background colour - default silver.</param>
        /// <param name="backgroundImageFile">The HTML page background image - default none.</param>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        /// <param name="borderColor">The HTML Table border colour - default black.</param>
        /// <param name="borderColorDark">The HTML Table border colour - dark fold - default silver.</param>
        /// <param name="borderColorLight">The HTML Table border colour - light fold - default white.</param>
        /// <param name="tableAlignment">The HTML Table alignment - center, left, right - default center.</param>
        /// <param name="border">The HTML Table Border size (pixels) - default 1.</param>
        /// <param name="cellSpacing">The HTML Cell Spacing (pixels) - default 2.</param>
        /// <param name="cellPadding">The HTML Inner Cell Padding (pixels) - default 2.</param>
        /// <param name="id">The HTML Table ID - default Table1.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateStyledHtmlTable(String backgroundColor, String backgroundImageFile, String tableColor, String tableImageFile, String borderColor, String borderColorDark, String borderColorLight, String tableAlignment, int border, int cellSpacing, int cellPadding, String id) {
            // Returns markup as a string instead of writing to a stream: a style section followed
            // by the table, built with the same two-pass numbering as the styled file output.
            Sheet datasheet;
            if ((this.sheetName != null)) {
                datasheet = this.workbook.getSheet(this.sheetName);
            }
            else {
                datasheet = this.workbook.getSheet(this.sheet);
            }
            if ((datasheet == null)) {
                throw new Exception(bm.fe("VQBuAGEAYgBsAGUAIAB0AG8AIABnAGUAdAAgAHMAaABlAGUAdAAgAC0AIABjAGgAZQBjAGsAIABuAGEAbQBlAC8AbgB1AG0AYgBlAHIA"));
            }
            // Bound expansion and its write-back work as in the file methods, so a table created
            // after a file on the same object uses the bounds fixed by the first call.
            if ((this.endRow == -1)) {
                this.endRow = (datasheet.getRows() - 1);
            }
            // An open column bound becomes the longest chosen row's length minus one.
            if ((this.endCol == -1)) {
                int col = 0;
                for (int row = this.startRow; row <= this.endRow; row++) {
                    if (datasheet.getRow(row).Length > col) {
                        col = datasheet.getRow(row).Length;
                    }
                }
                this.endCol = (col - 1);
            }
            int indent;
            String cellval;
            string numFormat;
            double dd;
            DateTime dt;
            string formula;
            FormulaCell fc;
            // Nothing is written anywhere; the caller embeds the returned string.
            StringBuilder strBuf = new StringBuilder();
            // Counts non-empty cells in the style pass and restarts at 1 for the cell pass.
            int styleNumber = 1;
            // The literal style opening is followed by more bm.fe text. The two literal lines
            // after it set the displayed decimal and thousands separators through mso- style
            // properties.
            strBuf.Append("<STYLE ID=\'XL_Styles\'>");
            strBuf.Append(bm.fe("PABTAFQAWQBMAEUAPgANAAoA"));
            strBuf.Append("   {mso-displayed-decimal-separator:\'\\.\';");
            strBuf.Append("    mso-displayed-thousand-separator:\'\\,\';}");
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe("LgBzAGgAYQBwAGUAIAB7AGIAZQBoAGEAdgBpAG8AcgA6AHUAcgBsACgAIwBkAGUAZgBhAHUAbAB0ACMAVgBNAEwAKQA7AH0ADQAKAA=="));
            strBuf.Append(bm.fe("PAAvAFMAVABZAEwARQA+AA0ACgA="));
            strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4ADQAKAA=="));
            strBuf.Append(bm.fe("PABTAFQAWQBMAEUAIABJAEQAPQAnAFgATABfAFMAdAB5AGwAZQBzACcAPgANAAoA"));
            strBuf.Append(bm.fe("PAAhAC0ALQB0AGEAYgBsAGUADQAKAA=="));
            strBuf.Append(bm.fe("CQB7AG0AcwBvAC0AZABpAHMAcABsAGEAeQBlAGQALQBkAGUAYwBpAG0AYQBsAC0AcwBlAHAAYQByAGEAdABvAHIAOgAnAFwALgAnADsADQAKAA=="));
            strBuf.Append(bm.fe("CQBtAHMAbwAtAGQAaQBzAHAAbABhAHkAZQBkAC0AdABoAG8AdQBzAGEAbgBkAC0AcwBlAHAAYQByAGEAdABvAHIAOgAnAFwALAAnADsAfQANAAoA"));
            // Same width formula as the styled file output: the column width times 7.136 plus 2,
            // truncated.
            ArrayList columnWidths = new ArrayList();
            for (int col = this.startCol; col <= this.endCol; col++) {
                int pixelWidth = ((int)(((datasheet.getColumnWidth(col) * 7.136) 
                                + 2)));
                columnWidths.Add(pixelWidth);
            }
            // Style pass in row-major order. The cells skipped here are exactly those the cell
            // pass skips, which keeps the numbers aligned.
            for (int row = this.startRow; row <= this.endRow; row++) {
                for (int col = this.startCol; col <= this.endCol; col++) {
                    Cell dcell = datasheet.getCell(col, row);
                    // Skipping with continue here matches the cell pass's own continue before it
                    // takes a number.
                    if (((dcell == null) 
                                || (dcell.getType() == CellType.EMPTY))) {
                        continue;
                    }
                    GardeVel.xl.format.CellFormat style = dcell.getCellFormat();
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(styleNumber.ToString());
                    styleNumber++;
                    strBuf.Append(bm.fe("DQAKAA=="));
                    strBuf.Append(bm.fe("CQB7AHAAYQBkAGQAaQBuAGcAOgAwAHAAeAA7AA0ACgA="));
                    strBuf.Append(bm.fe(""));
                    // The colour handling below depends on one bm.fe marker in this format string.
                    String formatString = style.getFormat().getFormatString();
                    // Marker handling differs from the styled file method. A leading bm.fe prefix
                    // is swapped before parsing, and a negative value adds the fixed colour entry.
                    // The font colour is then added only when the contents do not start with the
                    // other bm.fe prefix.
                    if ((formatString.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                        string numstr = dcell.getContents();
                        if (numstr.StartsWith(bm.fe("LQAsAA=="))) {
                            numstr = numstr.Replace(bm.fe("LQAsAA=="), bm.fe("LQA="));
                        }
                        dd = Convert.ToDouble(numstr);
                        if ((dd < 0)) {
                            strBuf.Append(bm.fe("CQBjAG8AbABvAHIAOgByAGUAZAA7AA0ACgA="));
                        }
                        if (numstr.StartsWith(bm.fe("LQA="))) {
                            numstr = numstr.Replace(bm.fe("LQA="), "");
                        }
                        else {
                            strBuf.Append(bm.fe(""));
                            strBuf.Append(style.getFont().getColor().getHtmlDescription());
                            strBuf.Append(bm.fe("OwANAAoA"));
                        }
                    }
                    else {
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(style.getFont().getColor().getHtmlDescription());
                        strBuf.Append(bm.fe("OwANAAoA"));
                    }
                    // Point size and bold weight are written as plain numbers, as in the file
                    // version.
                    strBuf.Append(bm.fe("CQBmAG8AbgB0AC0AcwBpAHoAZQA6AA=="));
                    strBuf.Append(style.getFont().getPointSize().ToString());
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(style.getFont().getBoldWeight().ToString());
                    strBuf.Append(bm.fe("OwANAAoA"));
                    if (style.getFont().isItalic()) {
                        strBuf.Append(bm.fe("CQBmAG8AbgB0AC0AcwB0AHkAbABlADoAaQB0AGEAbABpAGMAOwANAAoA"));
                    }
                    else {
                        strBuf.Append(bm.fe(""));
                    }
                    if ((style.getFont().getUnderlineStyle().getValue() > 0)) {
                        strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AZABlAGMAbwByAGEAdABpAG8AbgA6AHUAbgBkAGUAcgBsAGkAbgBlADsADQAKAA=="));
                        strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AdQBuAGQAZQByAGwAaQBuAGUALQBzAHQAeQBsAGUAOgA="));
                        strBuf.Append(style.getFont().getUnderlineStyle().getDescription());
                        strBuf.Append(bm.fe("OwANAAoA"));
                    }
                    else {
                        strBuf.Append(bm.fe("CQB0AGUAeAB0AC0AZABlAGMAbwByAGEAdABpAG8AbgA6AG4AbwBuAGUAOwANAAoA"));
                    }
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(style.getFont().getName());
                    strBuf.Append(bm.fe("OwANAAoA"));
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(bm.fe("CQBtAHMAbwAtAGYAbwBuAHQALQBjAGgAYQByAHMAZQB0ADoAMAA7AA0ACgA="));
                    // As in the file version, only plain NUMBER cells put their format string into
                    // the entry.
                    if ((dcell.getType() == CellType.NUMBER)) {
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAG4AdQBtAGIAZQByAC0AZgBvAHIAbQBhAHQAOgA="));
                        strBuf.Append(style.getFormat().getFormatString());
                        strBuf.Append(bm.fe("OwANAAoA"));
                    }
                    else {
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAG4AdQBtAGIAZQByAC0AZgBvAHIAbQBhAHQAOgBHAGUAbgBlAHIAYQBsADsADQAKAA=="));
                    }
                    // The alignment substitution for LABEL and NUMBER cells matches the file
                    // version.
                    String alignment = style.getAlignment().getDescription();
                    if ((alignment == bm.fe("ZwBlAG4AZQByAGEAbAA="))) {
                        if ((dcell.getType() == CellType.LABEL)) {
                            alignment = bm.fe("bABlAGYAdAA=");
                        }
                        else if ((dcell.getType() == CellType.NUMBER)) {
                            alignment = bm.fe("");
                        }
                    }
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(alignment);
                    strBuf.Append(bm.fe("OwANAAoA"));
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(style.getVerticalAlignment().getDescription());
                    strBuf.Append(bm.fe("OwANAAoA"));
                    // Borders are handled as in the file version: each side writes its description
                    // and, unless it equals a given bm.fe value, its colour.
                    if (style.hasBorders()) {
                        string bs = style.getBorder(Border.TOP).getHtmlDescription();
                        strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAHQAbwBwADoA"));
                        strBuf.Append(bs);
                        if ((bs != bm.fe("bgBvAG4AZQA="))) {
                            strBuf.Append(bm.fe("IAA="));
                            strBuf.Append(style.getBorderColor(Border.TOP).getHtmlDescription());
                        }
                        strBuf.Append(bm.fe("OwANAAoA"));
                        bs = style.getBorder(Border.RIGHT).getHtmlDescription();
                        strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAHIAaQBnAGgAdAA6AA=="));
                        strBuf.Append(bs);
                        if ((bs != bm.fe("bgBvAG4AZQA="))) {
                            strBuf.Append(bm.fe("IAA="));
                            strBuf.Append(style.getBorderColor(Border.RIGHT).getHtmlDescription());
                        }
                        strBuf.Append(bm.fe("OwANAAoA"));
                        bs = style.getBorder(Border.BOTTOM).getHtmlDescription();
                        strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAGIAbwB0AHQAbwBtADoA"));
                        strBuf.Append(bs);
                        if ((bs != bm.fe("bgBvAG4AZQA="))) {
                            strBuf.Append(bm.fe("IAA="));
                            strBuf.Append(style.getBorderColor(Border.BOTTOM).getHtmlDescription());
                        }
                        strBuf.Append(bm.fe("OwANAAoA"));
                        bs = style.getBorder(Border.LEFT).getHtmlDescription();
                        strBuf.Append(bm.fe("CQBiAG8AcgBkAGUAcgAtAGwAZQBmAHQAOgA="));
                        strBuf.Append(bs);
                        if ((bs != bm.fe("bgBvAG4AZQA="))) {
                            strBuf.Append(bm.fe("IAA="));
                            strBuf.Append(style.getBorderColor(Border.LEFT).getHtmlDescription());
                        }
                        strBuf.Append(bm.fe("OwANAAoA"));
                    }
                    // The background colour is written for every non-empty cell.
                    strBuf.Append(bm.fe(""));
                    strBuf.Append(style.getBackgroundColor().getHtmlDescription());
                    strBuf.Append(bm.fe("OwANAAoA"));
                    if (style.isShrinkToFit()) {
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAHQAZQB4AHQALQBjAG8AbgB0AHIAbwBsADoAcwBoAHIAaQBuAGsAdABvAGYAaQB0ADsADQAKAA=="));
                    }
                    strBuf.Append(bm.fe("CQBtAHMAbwAtAHAAYQB0AHQAZQByAG4AOgBhAHUAdABvACAAbgBvAG4AZQA7AA0ACgA="));
                    if (style.getWrap()) {
                        strBuf.Append(bm.fe("CQB3AGgAaQB0AGUALQBzAHAAYQBjAGUAOgBuAG8AcgBtAGEAbAA7AA=="));
                    }
                    else {
                        strBuf.Append(bm.fe("CQB3AGgAaQB0AGUALQBzAHAAYQBjAGUAOgBuAG8AdwByAGEAcAA7AA=="));
                    }
                    // An indent of 3 writes 36 and 3; zero writes nothing.
                    indent = style.getIndentation();
                    if ((indent > 0)) {
                        strBuf.Append(bm.fe("DQAKAA=="));
                        strBuf.Append(bm.fe(""));
                        strBuf.Append(System.Convert.ToString((indent * 12)));
                        strBuf.Append(bm.fe("cAB4ADsADQAKAA=="));
                        strBuf.Append(bm.fe("CQBtAHMAbwAtAGMAaABhAHIALQBpAG4AZABlAG4AdAAtAGMAbwB1AG4AdAA6AA=="));
                        strBuf.Append(indent.ToString());
                        strBuf.Append(bm.fe("OwA="));
                    }
                    strBuf.Append(bm.fe("fQANAAoA"));
                }
            }
            strBuf.Append(bm.fe("LQAtAD4ADQAKAA=="));
            strBuf.Append(bm.fe("PAAvAFMAVABZAEwARQA+AA0ACgA="));
            strBuf.Append(bm.fe("PAAvAEgARQBBAEQAPgANAAoA"));
            // The page-level background arguments are honoured here too, with colour over image
            // over fallback, even though the result is a table fragment.
            if ((backgroundColor != null)) {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBHAEMATwBMAE8AUgA9ACcA"));
                strBuf.Append(backgroundColor);
            }
            else if ((backgroundImageFile != null)) {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBBAEMASwBHAFIATwBVAE4ARAA9ACcA"));
                strBuf.Append(backgroundImageFile);
            }
            else {
                strBuf.Append(bm.fe("PABCAE8ARABZACAAQgBHAEMATwBMAE8AUgA9ACcAcwBpAGwAdgBlAHIA"));
            }
            strBuf.Append(bm.fe(""));
            strBuf.Append(bm.fe("PABEAEkAVgAgAEkARAA9ACcAWABMACcAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAIAB4ADoAcAB1AGIAbABpAHMAaABzAG8AdQByAGMAZQA9ACcAUwBrAHkAUwBvAGYAIABFAHgAYwBlAGwAIABBAFAASQAgAEQATABMACcAPgANAAoA"));
            // The table attributes are assembled one by one, each with a fallback for a missing
            // value.
            strBuf.Append(bm.fe("PABUAEEAQgBMAEUA"));
            strBuf.Append(bm.fe("IABBAEwASQBHAE4APQAnAA=="));
            // A null alignment falls back to fixed bm.fe text; any non-null string, including an
            // empty one, is written as given.
            if ((tableAlignment != null)) {
                strBuf.Append(tableAlignment);
            }
            else {
                strBuf.Append(bm.fe("QwBFAE4AVABFAFIA"));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABCAE8AUgBEAEUAUgA9ACcA"));
            // Zero is a valid border, spacing or padding; only negative numbers switch to the
            // fallback digit.
            if ((border >= 0)) {
                strBuf.Append(System.Convert.ToString(border));
            }
            else {
                strBuf.Append(bm.fe("MQA="));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABDAEUATABMAFMAUABBAEMASQBOAEcAPQAnAA=="));
            // Spacing of -1 takes the fallback; spacing of 0 is kept.
            if ((cellSpacing >= 0)) {
                strBuf.Append(System.Convert.ToString(cellSpacing));
            }
            else {
                strBuf.Append(bm.fe("MgA="));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABDAEUATABMAFAAQQBEAEQASQBOAEcAPQAnAA=="));
            // Padding follows the same rule as spacing.
            if ((cellPadding >= 0)) {
                strBuf.Append(System.Convert.ToString(cellPadding));
            }
            else {
                strBuf.Append(bm.fe("MgA="));
            }
            strBuf.Append(bm.fe("JwA="));
            // Table colour over image over fallback, as elsewhere.
            if ((tableColor != null)) {
                strBuf.Append(bm.fe(""));
                strBuf.Append(tableColor);
            }
            else if ((tableImageFile != null)) {
                strBuf.Append(bm.fe("IABCAEEAQwBLAEcAUgBPAFUATgBEAD0AJwA="));
                strBuf.Append(tableImageFile);
            }
            else {
                strBuf.Append(bm.fe(""));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABCAE8AUgBEAEUAUgBDAE8ATABPAFIAPQAnAA=="));
            // Border colours: null selects a fallback for each, and any other string is written
            // unchanged.
            if ((borderColor != null)) {
                strBuf.Append(borderColor);
            }
            else {
                strBuf.Append(bm.fe("YgBsAGEAYwBrAA=="));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABCAE8AUgBEAEUAUgBDAE8ATABPAFIARABBAFIASwA9ACcA"));
            if ((borderColorDark != null)) {
                strBuf.Append(borderColorDark);
            }
            else {
                strBuf.Append(bm.fe(""));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABCAE8AUgBEAEUAUgBDAE8ATABPAFIATABJAEcASABUAD0AJwA="));
            if ((borderColorLight != null)) {
                strBuf.Append(borderColorLight);
            }
            else {
                strBuf.Append(bm.fe(""));
            }
            strBuf.Append(bm.fe("JwA="));
            strBuf.Append(bm.fe("IABJAEQAPQAnAA=="));
            // A null ID gets fallback bm.fe text.
            if ((id != null)) {
                strBuf.Append(id);
            }
            else {
                strBuf.Append(bm.fe(""));
            }
            strBuf.Append(bm.fe(""));
            // Top letter row, with the corner cell only when leading numbers are shown.
            if ((suppressColLetters != true)) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnACAATgBPAFcAUgBBAFAAPgA="));
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAPgA="));
                    strBuf.Append("");
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAPgA="));
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            // The row height is recomputed for each row before any of its cells.
            int rowHeight = 0;
            // Reset before the cell pass so the numbering restarts at 1.
            styleNumber = 1;
            for (int row = this.startRow; row <= this.endRow; row++) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnAD4A"));
                // Height is the stored row height divided by 15 with integer division, so 300
                // gives 20.
                rowHeight = (datasheet.getRowHeight(row) / 15);
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe(""));
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                int colArrayCounter = 0;
                // The width index and the column advance together, so the first output column
                // takes the first width.
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe("JwA="));
                    if (((int)columnWidths[colArrayCounter] > 0)) {
                        strBuf.Append(bm.fe("IABXAEkARABUAEgAPQAnAA=="));
                        strBuf.Append(columnWidths[colArrayCounter].ToString());
                        strBuf.Append(bm.fe("JwA="));
                    }
                    colArrayCounter++;
                    // Same empty-cell rule as the style pass: no number is taken.
                    Cell cell = datasheet.getCell(col, row);
                    if (((cell == null) 
                                || (cell.getType() == CellType.EMPTY))) {
                        strBuf.Append(bm.fe("PgA="));
                        strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                        continue;
                    }
                    // Links this cell to its style entry through the running number.
                    strBuf.Append(bm.fe("IABDAEwAQQBTAFMAPQB4AGwA"));
                    strBuf.Append(styleNumber.ToString());
                    styleNumber++;
                    GardeVel.xl.format.CellFormat style = cell.getCellFormat();
                    // Comment, formula and wrap handling match the styled file output.
                    if (this.useComments) {
                        if ((cell.getCellFeatures() != null)) {
                            CellFeatures cf = cell.getCellFeatures();
                            if ((cf.getComment() != null)) {
                                strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAA=="));
                                strBuf.Append(WebUtility.HtmlEncode(cf.getComment().Replace(bm.fe("CgA="), bm.fe("DQA="))));
                                if (style.getWrap()) {
                                    strBuf.Append(bm.fe(""));
                                }
                                else {
                                    strBuf.Append(bm.fe("JwAgAE4ATwBXAFIAQQBQAD4A"));
                                }
                                strBuf.Append(bm.fe("PAAhAFsAaQBmACAAIQBJAEUAXQA+AA=="));
                                strBuf.Append(bm.fe("JgAjADEAMAAwADAAMwA7AA=="));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe("JgAjADEAMAAwADAAMwA7AA=="));
                                strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4A"));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe(""));
                                strBuf.Append(bm.fe("PAAhAFsAZQBuAGQAaQBmAF0ALQAtAD4A"));
                            }
                            else {
                                // A cell without a comment may still show its formula as the
                                // title.
                                if (this.useFormulas) {
                                    if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                    || (cell.getType() == CellType.STRING_FORMULA)) 
                                                    || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                    || (cell.getType() == CellType.DATE_FORMULA)) 
                                                    || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                        fc = ((FormulaCell)(cell));
                                        formula = WebUtility.HtmlEncode(fc.getFormula());
                                        strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                        strBuf.Append(formula);
                                        strBuf.Append(bm.fe("JwA="));
                                    }
                                }
                                if (style.getWrap()) {
                                    strBuf.Append(bm.fe("PgA="));
                                }
                                else {
                                    strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                                }
                            }
                        }
                        else {
                            if (this.useFormulas) {
                                if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                || (cell.getType() == CellType.STRING_FORMULA)) 
                                                || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                || (cell.getType() == CellType.DATE_FORMULA)) 
                                                || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                    fc = ((FormulaCell)(cell));
                                    formula = WebUtility.HtmlEncode(fc.getFormula());
                                    strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                    strBuf.Append(formula);
                                    strBuf.Append(bm.fe("JwA="));
                                }
                            }
                            if (style.getWrap()) {
                                strBuf.Append(bm.fe("PgA="));
                            }
                            else {
                                strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                            }
                        }
                    }
                    else {
                        if (this.useFormulas) {
                            if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                            || (cell.getType() == CellType.STRING_FORMULA)) 
                                            || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                            || (cell.getType() == CellType.DATE_FORMULA)) 
                                            || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                fc = ((FormulaCell)(cell));
                                formula = WebUtility.HtmlEncode(fc.getFormula());
                                strBuf.Append(bm.fe("IABUAEkAVABMAEUAPQAnAEYAbwByAG0AdQBsAGEAOgAgAA=="));
                                strBuf.Append(formula);
                                strBuf.Append(bm.fe("JwA="));
                            }
                        }
                        if (style.getWrap()) {
                            strBuf.Append(bm.fe("PgA="));
                        }
                        else {
                            strBuf.Append(bm.fe("IABOAE8AVwBSAEEAUAA+AA=="));
                        }
                    }
                    // Value selection by type follows the styled file output.
                    if ((cell.getType() == CellType.LABEL)) {
                        cellval = cell.getContents();
                    }
                    else if ((((cell.getType() == CellType.NUMBER) 
                                || (cell.getType() == CellType.NUMBER_FORMULA)) 
                                && (cell.getType() != CellType.LABEL))) {
                        // Number ladder identical in structure to the styled file output,
                        // including branch order.
                        numFormat = style.getFormat().getFormatString();
                        int decimals = 0;
                        if ((numFormat != null)) {
                            // decimals comes from CountDecimalZeros and drives both the pattern
                            // widening and the precision of the built format strings.
                            decimals = this.CountDecimalZeros(numFormat);
                            if (numFormat.StartsWith(bm.fe("KAAjACwAIwAjACMALgAjACkAOwAoACMALAAjACMAIwAuACMAKQA7ACMALAAjACMAIwAwAC4AMA"))) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = bm.fe("IwAsACMAIwAjAC4AIwA7ACgAIwAsACMAIwAjAC4AIwApADsAIwAsACMAIwAwAC4AMAA=");
                                numFormat = numFormat.Replace(bm.fe("LgAjAA=="), (bm.fe("LgA=") + hashes));
                                numFormat = numFormat.Replace(bm.fe("LgAwAA=="), (bm.fe("LgA=") + zeros));
                            }
                            else if ((numFormat.IndexOf(bm.fe("_);\\(0.")) > -1)) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = bm.fe("IwAuACMAOwAoACMALgAjACkAOwAwAC4AMAA=");
                                numFormat = numFormat.Replace(bm.fe("LgAjAA=="), (bm.fe("LgA=") + hashes));
                                numFormat = numFormat.Replace(bm.fe("LgAwAA=="), (bm.fe("LgA=") + zeros));
                            }
                        }
                        cellval = cell.getContents();
                        if (cellval.StartsWith(bm.fe("LQAsAA=="))) {
                            cellval = cellval.Replace(bm.fe("LQAsAA=="), bm.fe("LQA="));
                        }
                        // An exact match only; a format merely containing the marker continues to
                        // the other tests.
                        if ((numFormat == bm.fe("QAA="))) {
                            cellval = cellval.Replace(bm.fe("LAA="), "");
                        }
                        else if ((numFormat.IndexOf(bm.fe("RQArAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                        else if ((numFormat.IndexOf(bm.fe("PwAvAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(bm.fe("TgAzAA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("JAA=")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("TgA=") + decimals.ToString()));
                            if (cellval.StartsWith(bm.fe("LQA="))) {
                                cellval = cellval.Replace(bm.fe("LQA="), bm.fe("LQAkAA=="));
                            }
                            else {
                                cellval = (bm.fe("JAA=") + cellval);
                            }
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf(bm.fe("KAA=")) > -1)) {
                                    cellval = (bm.fe("KAA=") + cellval.Replace(bm.fe("LQA="), "") + bm.fe("KQA="));
                                }
                                if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                    cellval = cellval.Replace(bm.fe("LQA="), "");
                                }
                            }
                        }
                        else if ((numFormat.IndexOf(bm.fe("JQA=")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("UAA=") + decimals.ToString()));
                        }
                        else if ((numFormat.IndexOf(bm.fe("XwApAA==")) > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString((bm.fe("TgA=") + decimals.ToString()));
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf(bm.fe("KAA=")) > -1)) {
                                    cellval = (bm.fe("KAA=") + cellval.Replace(bm.fe("LQA="), "") + bm.fe("KQA="));
                                }
                                else if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                    cellval = cellval.Replace(bm.fe("LQA="), "");
                                }
                            }
                        }
                        else if (numFormat.StartsWith(bm.fe("WwA8AD0AOQA5ADkAOQA5ADkAOQBdACMAIwAjAA=="))) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(bm.fe("KAAjACMAIwApACAAIwAjACMALQAjACMAIwAjAA=="));
                        }
                        else {
                            if ((numFormat.IndexOf(bm.fe("WwBSAGUAZABdAA==")) > -1)) {
                                numFormat = numFormat.Replace(bm.fe("WwBSAGUAZABdAA=="), "");
                            }
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                    }
                    else if ((cell.getType() == CellType.DATE)) {
                        // Date ladder identical in structure to the styled file output; the first
                        // matching fragment wins.
                        numFormat = style.getFormat().getFormatString();
                        cellval = cell.getContents();
                        // Convert.ToDateTime throws FormatException for contents that do not parse
                        // under the current culture.
                        dt = Convert.ToDateTime(cellval);
                        if ((numFormat.IndexOf(bm.fe("bQBtAC8AZABkAC8AeQB5AA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAC8AZABkAC8AeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQAZAAvAHkAeQA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQAvAGQAZAAvAHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBtAFwALQB5AHkAOwBAAA")) != -1)) {
                            cellval = (dt.ToString(bm.fe("TQBNAE0A")).Substring(0, 1) + (bm.fe("LQA=") + dt.ToString(bm.fe("eQB5AA=="))));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBcAC0AeQB5AA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ATQAtAHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBtADsAQAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0A")).Substring(0, 1);
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkAeQB5AA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkAeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AXAAtAHkAeQA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAC0AeQB5AHkAeQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZABkAC0ATQBNAE0ALQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABcAC0AbQBtAG0AXAAtAHkAeQA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZAAtAE0ATQBNAC0AeQB5AA=="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AXAAtAHkAeQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ALQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQAOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQAvAGQA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("ZABkAGQAZABcACwAXABtAG0AbQBtAFwALABcAHkAeQB5AHkAOwBAAA")) != -1)) {
                            cellval = dt.ToLongDateString();
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtAG0AbQBcACAAZABcACwAIAB5AHkAeQB5ADsAQAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("TQBNAE0ATQAgAGQALAAgAHkAeQB5AHkA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQAvAGQALwB5AHkAXAAgAGgAOgBtAG0AXAAgAEEATQAvAFAATQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("ZwA=")).Replace(bm.fe("LwAyADAA"), bm.fe("LwA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQBcACAAQQBNAC8AUABNAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("aAA6AG0AbQA6AHMAcwBcACAAQQBNAC8AUABNAA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA6AHMAcwBcACAAQQBNAC8AUABNAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("VAA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQBcACAAQQBNAC8AUABNADsAQAA=")) != -1)) {
                            cellval = dt.ToString(bm.fe("dAA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("aAA6AG0AbQA6AHMAcwA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA6AHMAcwA="));
                        }
                        else if ((numFormat.IndexOf(bm.fe("bQBtADoAcwBzAC4AMAA7AEAA")) != -1)) {
                            cellval = dt.ToString(bm.fe("bQBtADoAcwBzAC4AMAA"));
                        }
                        else if ((numFormat.IndexOf(bm.fe("WwBoAF0AOgBtAG0AOgBzAHMAOwBAAA==")) != -1)) {
                            cellval = dt.ToString(bm.fe("SAA6AG0AbQA6AHMAcwA="));
                        }
                        else {
                            // Fallback to the current culture's short date pattern.
                            cellval = dt.ToShortDateString();
                        }
                    }
                    else if ((cell.getType() == CellType.ERROR)) {
                        cellval = bm.fe("IwBFAFIAUgA=");
                    }
                    else if ((cell.getType() == CellType.BOOLEAN)) {
                        cellval = cell.getContents().ToUpper();
                    }
                    else {
                        cellval = cell.getContents();
                    }
                    // Encoded before link detection, then wrapped as a link if it matches.
                    cellval = WebUtility.HtmlEncode(cellval);
                    if (this.IsEmailAddress(cellval)) {
                        cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAG0AYQBpAGwAdABvADoA") + cellval + bm.fe("JwA+") + cellval + bm.fe("PAAvAEEAPgA="));
                    }
                    else if (this.IsUrl(cellval)) {
                        if (this.newBrowserWindow) {
                            cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAA==") + cellval + bm.fe("JwA+") + cellval + bm.fe("PAAvAEEAPgA="));
                        }
                        else {
                            cellval = (bm.fe("PABBACAASABSAEUARgAgAD0AIAAnAA==") + cellval + bm.fe("JwAgAFQAQQBSAEcARQBUAD0AJwBfAHAAYQByAGUAbgB0ACcAPgA=") + cellval + bm.fe("PAAvAEEAPgA="));
                        }
                    }
                    // Strike-out and script wrappers as in the file version.
                    if (style.getFont().isStruckout()) {
                        if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AHAAZQByAA=="))) {
                            strBuf.Append(bm.fe("PABTAD4APABTAFUAUAA+AA=="));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAVQBQAD4APAAvAFMAPgA="));
                        }
                        else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AGIA"))) {
                            strBuf.Append(bm.fe("PABTAD4APABTAFUAQgA+AA=="));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAVQBCAD4APAAvAFMAPgA="));
                        }
                        else {
                            strBuf.Append(bm.fe("PABTAD4A"));
                            strBuf.Append(cellval);
                            strBuf.Append(bm.fe("PAAvAFMAPgA="));
                        }
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AHAAZQByAA=="))) {
                        strBuf.Append(bm.fe("PABTAFUAUAA+AA=="));
                        strBuf.Append(cellval);
                        strBuf.Append(bm.fe("PAAvAFMAVQBQAD4A"));
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == bm.fe("cwB1AGIA"))) {
                        strBuf.Append(bm.fe("PABTAFUAQgA+AA=="));
                        strBuf.Append(cellval);
                        strBuf.Append(bm.fe("PAAvAFMAVQBCAD4A"));
                    }
                    else {
                        strBuf.Append(cellval);
                    }
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                // Trailing row number, independent of suppressRowNumbers.
                if (this.rowNumbersAtRight) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcA"));
                    strBuf.Append(bm.fe("IABIAEUASQBHAEgAVAA9ACcA"));
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append(bm.fe(""));
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            // Bottom letter row, with its corner cell only when the leading number column exists.
            if (this.colLettersAtBottom) {
                strBuf.Append(bm.fe("PABUAFIAIABBAEwASQBHAE4APQAnAFIASQBHAEgAVAAnACAATgBPAFcAUgBBAFAAPgA="));
                if ((suppressRowNumbers != true)) {
                    strBuf.Append(bm.fe("PABUAEQAPgA="));
                    strBuf.Append("");
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append(bm.fe("PABUAEQAIABBAEwASQBHAE4APQAnAEMARQBOAFQARQBSACcAPgA="));
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append(bm.fe("PAAvAFQARAA+AA=="));
                }
                strBuf.Append(bm.fe("PAAvAFQAUgA+AA0ACgA="));
            }
            strBuf.Append(bm.fe("PAAvAFQAQgBPAEQAWQA+AA0ACgA8AC8AVABBAEIATABFAD4ADQAKADwALwBEAEkAVgA+AA=="));
            // The caller receives the whole markup. This object's end bounds may have been filled
            // in by this call.
            return strBuf.ToString();
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateHtmlTable() {
            // Parameterless form: an empty-string table colour, a null image, border 1, spacing 2
            // and padding 2, with the remaining strings from bm.fe.
            return this.CreateHtmlTable(bm.fe(""), null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), 1, 2, 2, bm.fe(""));
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.' </p></summary>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateHtmlTable(String tableColor) {
            // Uses the caller's table colour, otherwise the same defaults.
            return this.CreateHtmlTable(tableColor, null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), 1, 2, 2, bm.fe(""));
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <param name="border">The HTML Table Border size (pixels) - default 1.</param>
        /// <param name="cellSpacing">The HTML Cell Spacing (pixels) - default 2.</param>
        /// <param name="cellPadding">The HTML Inner Cell Padding (pixels) - default 2.</param>
        /// <param name="id">The HTML Table ID - default Table1.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateHtmlTable(int border, int cellSpacing, int cellPadding, String id) {
            // Uses the caller's border, spacing, padding and ID. Negative values and a null ID
            // fall back inside the full overload.
            return this.CreateHtmlTable(bm.fe(""), null, bm.fe("YgBsAGEAYwBrAA=="), bm.fe(""), bm.fe(""), bm.fe(""), border, cellSpacing, cellPadding, id);
        }
        
        /// <summary> <p>Create an HTML Table - no comments, jsut produces the HTML for the Table, which can be added to a HTML body text.</p></summary>
        /// <param name="tableColor">The HTML Table background colour - default lightgrey.</param>
        /// <param name="tableImageFile">The HTML Table background image - default none.</param>
        /// <param name="borderColor">The HTML Table border colour - default black.</param>
        /// <param name="borderColorDark">The HTML Table border colour - dark fold - default silver.</param>
        /// <param name="borderColorLight">The HTML Table border colour - light fold - default white.</param>
        /// <param name="tableAlignment">The HTML Table alignment - center, left, right - default center.</param>
        /// <param name="border">The HTML Table Border size (pixels) - default 1.</param>
        /// <param name="cellSpacing">The HTML Cell Spacing (pixels) - default 2.</param>
        /// <param name="cellPadding">The HTML Inner Cell Padding (pixels) - default 2.</param>
        /// <param name="id">The HTML Table ID - default Table1.</param>
        /// <returns>A string containing the HTML Table tags.</returns>
        public String CreateHtmlTable(String tableColor, String tableImageFile, String borderColor, String borderColorDark, String borderColorLight, String tableAlignment, int border, int cellSpacing, int cellPadding, String id) {
            // Plain table fragment: attribute-based formatting like CreateHtmlFile, wrapped in a
            // centred DIV and returned as a string.
            Sheet datasheet;
            if ((this.sheetName != null)) {
                datasheet = this.workbook.getSheet(this.sheetName);
            }
            else {
                datasheet = this.workbook.getSheet(this.sheet);
            }
            if ((datasheet == null)) {
                throw new Exception("Unable to get sheet - check name/number");
            }
            // Open rows expand to the sheet's last row and stay fixed for this object.
            if ((this.endRow == -1)) {
                this.endRow = (datasheet.getRows() - 1);
            }
            // As in the other methods, open columns expand to the longest chosen row, and the
            // result is kept in the field.
            if ((this.endCol == -1)) {
                int col = 0;
                for (int row = this.startRow; row <= this.endRow; row++) {
                    if (datasheet.getRow(row).Length > col) {
                        col = datasheet.getRow(row).Length;
                    }
                }
                this.endCol = (col - 1);
            }
            String cellval;
            string numFormat;
            double dd;
            DateTime dt;
            string formula;
            FormulaCell fc;
            // Nothing is written to a stream; the fragment is returned.
            StringBuilder strBuf = new StringBuilder();
            int colwidth;
            ArrayList colwidths = new ArrayList();
            for (int col = this.startCol; col <= this.endCol; col++) {
                // Widths use the +10 formula of CreateHtmlFile: a width of 8 gives 67.088,
                // truncated to 67.
                colwidth = ((int)(((datasheet.getColumnWidth(col) * 7.136) 
                                + 10)));
                colwidths.Add(colwidth);
            }
            // The fragment opens with the same centred container DIV as CreateHtmlFile.
            strBuf.Append("<DIV ID=\'XL\' ALIGN=\'CENTER\' x:publishsource=\'GardeVel Excel API DLL\'>\r\n");
            strBuf.Append("<TABLE");
            strBuf.Append(" ALIGN=\'");
            // A null alignment becomes CENTER; any other string is copied into the attribute as
            // given.
            if ((tableAlignment != null)) {
                strBuf.Append(tableAlignment);
            }
            else {
                strBuf.Append("CENTER");
            }
            strBuf.Append("\'");
            strBuf.Append(" BORDER=\'");
            // A border of 0 is kept; a negative border becomes 1.
            if ((border >= 0)) {
                strBuf.Append(System.Convert.ToString(border));
            }
            else {
                strBuf.Append("1");
            }
            strBuf.Append("\'");
            strBuf.Append(" CELLSPACING=\'");
            // Negative spacing becomes 2; zero is kept.
            if ((cellSpacing >= 0)) {
                strBuf.Append(System.Convert.ToString(cellSpacing));
            }
            else {
                strBuf.Append("2");
            }
            strBuf.Append("\'");
            strBuf.Append(" CELLPADDING=\'");
            // Negative padding becomes 2; zero is kept.
            if ((cellPadding >= 0)) {
                strBuf.Append(System.Convert.ToString(cellPadding));
            }
            else {
                strBuf.Append("2");
            }
            strBuf.Append("\'");
            // Table background: colour over image over lightgrey.
            if ((tableColor != null)) {
                strBuf.Append(" BGCOLOR=\'");
                strBuf.Append(tableColor);
            }
            else if ((tableImageFile != null)) {
                strBuf.Append(" BACKGROUND=\'");
                strBuf.Append(tableImageFile);
            }
            else {
                strBuf.Append(" BGCOLOR=\'lightgrey");
            }
            strBuf.Append("\'");
            strBuf.Append(" BORDERCOLOR=\'");
            // When null, the border colours fall back to black, silver and white respectively.
            if ((borderColor != null)) {
                strBuf.Append(borderColor);
            }
            else {
                strBuf.Append("black");
            }
            strBuf.Append("\'");
            strBuf.Append(" BORDERCOLORDARK=\'");
            if ((borderColorDark != null)) {
                strBuf.Append(borderColorDark);
            }
            else {
                strBuf.Append("silver");
            }
            strBuf.Append("\'");
            strBuf.Append(" BORDERCOLORLIGHT=\'");
            if ((borderColorLight != null)) {
                strBuf.Append(borderColorLight);
            }
            else {
                strBuf.Append("white");
            }
            strBuf.Append("\'");
            strBuf.Append(" ID=\'");
            // A null ID becomes Table1.
            if ((id != null)) {
                strBuf.Append(id);
            }
            else {
                strBuf.Append("Table1");
            }
            // Closes the TABLE tag and opens the body, into which all rows go.
            strBuf.Append("\'>\r\n<TBODY>\r\n");
            // The header letter row is skipped only by suppressColLetters.
            if ((suppressColLetters != true)) {
                strBuf.Append("<TR ALIGN=\'RIGHT\' NOWRAP>");
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD>");
                    strBuf.Append("");
                    strBuf.Append("</TD>");
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'>");
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            int rowHeight = 0;
            for (int row = this.startRow; row <= this.endRow; row++) {
                strBuf.Append("<TR ALIGN=\'RIGHT\'>");
                // Row height uses the same integer units as the other methods: 300 becomes 20.
                rowHeight = (datasheet.getRowHeight(row) / 15);
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'>");
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append("</TD>");
                }
                // The width index restarts for each row.
                int colArrayCounter = 0;
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'");
                    // Widths are looked up by position in colwidths, so index 0 belongs to
                    // startCol.
                    if (((int)colwidths[colArrayCounter] > 0)) {
                        strBuf.Append(" WIDTH=\'");
                        strBuf.Append(colwidths[colArrayCounter].ToString());
                        strBuf.Append("\'");
                    }
                    colArrayCounter++;
                    // Missing and EMPTY cells get an empty, sized cell and no further processing.
                    Cell cell = datasheet.getCell(col, row);
                    if (((cell == null) 
                                || (cell.getType() == CellType.EMPTY))) {
                        strBuf.Append(">");
                        strBuf.Append("</TD>");
                        continue;
                    }
                    GardeVel.xl.format.CellFormat style = cell.getCellFormat();
                    String alignment = style.getAlignment().getDescription();
                    // Same alignment mapping as CreateHtmlFile, including the type-based default
                    // for unknown descriptions.
                    switch (alignment) {
                        case "left":
                            strBuf.Append(" ALIGN=\'LEFT\'");
                            break;
                        case "right":
                            strBuf.Append(" ALIGN=\'RIGHT\'");
                            break;
                        case "center":
                            strBuf.Append(" ALIGN=\'CENTER\'");
                            break;
                        case "justify":
                            strBuf.Append(" ALIGN=\'JUSTIFY\'");
                            break;
                        // Types other than NUMBER and LABEL get no ALIGN and inherit the row's
                        // right alignment.
                        default:
                            if ((cell.getType() == CellType.NUMBER)) {
                                strBuf.Append(" ALIGN=\'RIGHT\'");
                            }
                            else if ((cell.getType() == CellType.LABEL)) {
                                strBuf.Append(" ALIGN=\'LEFT\'");
                            }
                            break;
                    }
                    String verticalAlignment = style.getVerticalAlignment().getDescription();
                    // Only top, center and bottom add a VALIGN.
                    switch (verticalAlignment) {
                        case "top":
                            strBuf.Append(" VALIGN=\'TOP\'");
                            break;
                        case "center":
                            strBuf.Append(" VALIGN=\'MIDDLE\'");
                            break;
                        case "bottom":
                            strBuf.Append(" VALIGN=\'BOTTOM\'");
                            break;
                    }
                    // Default-background cells add no BGCOLOR, so the table colour shows through.
                    GardeVel.xl.format.Color cellBackground = style.getBackgroundColor();
                    if ((cellBackground.getHtmlDescription() != "defaultbackground")) {
                        strBuf.Append((" BGCOLOR=\'" 
                                        + (cellBackground.getHtmlDescription() + "\'")));
                    }
                    // A comment takes precedence over the formula for the title.
                    if (this.useComments) {
                        if ((cell.getCellFeatures() != null)) {
                            CellFeatures cf = cell.getCellFeatures();
                            // A comment adds the check-mark blocks before the value, as in
                            // CreateHtmlFile.
                            if ((cf.getComment() != null)) {
                                strBuf.Append(" TITLE=\'");
                                strBuf.Append(WebUtility.HtmlEncode(cf.getComment().Replace("\n", "\r")));
                                if (style.getWrap()) {
                                    strBuf.Append("\'>");
                                }
                                else {
                                    strBuf.Append("\' NOWRAP>");
                                }
                                strBuf.Append("<![if !IE]>");
                                strBuf.Append("&#10003;");
                                strBuf.Append("<![endif]>");
                                strBuf.Append("<!--[if IE 7]>");
                                strBuf.Append("&#10003;");
                                strBuf.Append("<![endif]-->");
                                strBuf.Append("<!--[if lt IE 7]>");
                                strBuf.Append("<input type=\'checkbox\' disabled=\'disabled\' checked=\'checked\' />");
                                strBuf.Append("<![endif]-->");
                            }
                            else {
                                // A formula title is possible only when no comment took the title.
                                if (this.useFormulas) {
                                    if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                    || (cell.getType() == CellType.STRING_FORMULA)) 
                                                    || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                    || (cell.getType() == CellType.DATE_FORMULA)) 
                                                    || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                        fc = ((FormulaCell)(cell));
                                        formula = WebUtility.HtmlEncode(fc.getFormula());
                                        strBuf.Append(" TITLE=\'Formula: ");
                                        strBuf.Append(formula);
                                        strBuf.Append("\'");
                                    }
                                }
                                if (style.getWrap()) {
                                    strBuf.Append(">");
                                }
                                else {
                                    strBuf.Append(" NOWRAP>");
                                }
                            }
                        }
                        else {
                            if (this.useFormulas) {
                                if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                                || (cell.getType() == CellType.STRING_FORMULA)) 
                                                || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                                || (cell.getType() == CellType.DATE_FORMULA)) 
                                                || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                    fc = ((FormulaCell)(cell));
                                    formula = WebUtility.HtmlEncode(fc.getFormula());
                                    strBuf.Append(" TITLE=\'Formula: ");
                                    strBuf.Append(formula);
                                    strBuf.Append("\'");
                                }
                            }
                            if (style.getWrap()) {
                                strBuf.Append(">");
                            }
                            else {
                                strBuf.Append(" NOWRAP>");
                            }
                        }
                    }
                    else {
                        if (this.useFormulas) {
                            if (((((((cell.getType() == CellType.NUMBER_FORMULA) 
                                            || (cell.getType() == CellType.STRING_FORMULA)) 
                                            || (cell.getType() == CellType.BOOLEAN_FORMULA)) 
                                            || (cell.getType() == CellType.DATE_FORMULA)) 
                                            || (cell.getType() == CellType.FORMULA_ERROR)))) {
                                fc = ((FormulaCell)(cell));
                                formula = WebUtility.HtmlEncode(fc.getFormula());
                                strBuf.Append(" TITLE=\'Formula: ");
                                strBuf.Append(formula);
                                strBuf.Append("\'");
                            }
                        }
                        if (style.getWrap()) {
                            strBuf.Append(">");
                        }
                        else {
                            strBuf.Append(" NOWRAP>");
                        }
                    }
                    // Set to "red" only by the negative [Red] paths.
                    string cellFontColourHtml = null;
                    if ((cell.getType() == CellType.LABEL)) {
                        cellval = cell.getContents();
                    }
                    else if ((((cell.getType() == CellType.NUMBER) 
                                || (cell.getType() == CellType.NUMBER_FORMULA)) 
                                && (cell.getType() != CellType.LABEL))) {
                        // Number ladder as in CreateHtmlFile, with the same branch order.
                        numFormat = style.getFormat().getFormatString();
                        int decimals = 0;
                        if ((numFormat != null)) {
                            // decimals is the CountDecimalZeros count for the original format,
                            // taken before any rewrite.
                            decimals = this.CountDecimalZeros(numFormat);
                            // With decimals 0 the replacements remove the placeholders after each
                            // dot: "#,###.#;(#,###.#);#,##0.0" becomes "#,###.;(#,###.);#,##0.".
                            if (numFormat.StartsWith("(#,##0.")) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = "#,###.#;(#,###.#);#,##0.0";
                                numFormat = numFormat.Replace(".#", ("." + hashes));
                                numFormat = numFormat.Replace(".0", ("." + zeros));
                            }
                            else if ((numFormat.IndexOf("_);\\(0.") > -1)) {
                                string zeros = new string('0', decimals);
                                string hashes = new string('#', decimals);
                                numFormat = "#.#;(#.#);0.0";
                                numFormat = numFormat.Replace(".#", ("." + hashes));
                                numFormat = numFormat.Replace(".0", ("." + zeros));
                            }
                        }
                        // "-," at the start becomes "-" before any parsing.
                        cellval = cell.getContents();
                        if (cellval.StartsWith("-,")) {
                            cellval = cellval.Replace("-,", "-");
                        }
                        // An exact "@" match only; a format merely containing @ goes on to the
                        // other tests.
                        if ((numFormat == "@")) {
                            cellval = cellval.Replace(",", "");
                        }
                        else if ((numFormat.IndexOf("E+") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(numFormat);
                        }
                        else if ((numFormat.IndexOf("?/") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("N3");
                        }
                        else if ((numFormat.IndexOf("$") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(("N" + decimals.ToString()));
                            if (cellval.StartsWith("-")) {
                                cellval = cellval.Replace("-", "-$");
                            }
                            else {
                                cellval = ("$" + cellval);
                            }
                            // For -5 with decimals 0 and a "(" format, "-5" becomes "-$5" and then
                            // "($5)".
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf("(") > -1)) {
                                    cellval = ("(" + (cellval.Replace("-", "") + ")"));
                                }
                                if ((numFormat.IndexOf("[Red]") > -1)) {
                                    cellval = cellval.Replace("-", "");
                                    cellFontColourHtml = "red";
                                }
                            }
                        }
                        else if ((numFormat.IndexOf("%") > -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("P" + decimals.ToString());
                        }
                        else if ((numFormat.IndexOf("_)") != -1)) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString(("N" + decimals.ToString()));
                            if ((dd < 0)) {
                                if ((numFormat.IndexOf("(") > -1)) {
                                    cellval = ("(" + (cellval.Replace("-", "") + ")"));
                                }
                                if ((numFormat.IndexOf("[Red]") > -1)) {
                                    cellval = cellval.Replace("-", "");
                                    cellFontColourHtml = "red";
                                }
                            }
                        }
                        else if (numFormat.StartsWith("[<=9999999]###")) {
                            dd = Convert.ToDouble(cellval);
                            cellval = dd.ToString("(###) ###-####");
                        }
                        else {
                            // Fallback parse, then the format itself is applied.
                            dd = Convert.ToDouble(cellval);
                            // [Red] is stripped before the remaining format is handed to ToString,
                            // and only negatives turn red.
                            if ((numFormat.IndexOf("[Red]") > -1)) {
                                numFormat = numFormat.Replace("[Red]", "");
                                if ((dd < 0)) {
                                    cellFontColourHtml = "red";
                                }
                            }
                            cellval = dd.ToString(numFormat);
                        }
                    }
                    else if ((cell.getType() == CellType.DATE)) {
                        // Dates: Convert.ToDateTime on the displayed contents, then fragment tests
                        // in a fixed order.
                        numFormat = style.getFormat().getFormatString();
                        cellval = cell.getContents();
                        dt = Convert.ToDateTime(cellval);
                        // The longer "mm/dd/yy" must stay ahead of "m/dd/yy", which it contains.
                        if ((numFormat.IndexOf("mm/dd/yy") != -1)) {
                            cellval = dt.ToString("MM/dd/yy");
                        }
                        else if ((numFormat.IndexOf("m/dd/yy") != -1)) {
                            cellval = dt.ToString("M/dd/yy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm;@") != -1)) {
                            cellval = dt.ToString("d-MMM");
                        }
                        else if ((numFormat.IndexOf("mmmmm\\-yy;@") != -1)) {
                            cellval = (dt.ToString("MMM").Substring(0, 1) + ("-" + dt.ToString("yy")));
                        }
                        else if ((numFormat.IndexOf("mmmm\\-yy;@") != -1)) {
                            cellval = dt.ToString("MMMM-yy");
                        }
                        else if ((numFormat.IndexOf("mmmmm;@") != -1)) {
                            cellval = dt.ToString("MMM").Substring(0, 1);
                        }
                        else if ((numFormat.IndexOf("dd\\-mmm\\-yyyy") != -1)) {
                            cellval = dt.ToString("dd-MMM-yyyy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm\\-yyyy") != -1)) {
                            cellval = dt.ToString("d-MMM-yyyy");
                        }
                        else if ((numFormat.IndexOf("dd\\-mmm\\-yy") != -1)) {
                            cellval = dt.ToString("dd-MMM-yy");
                        }
                        else if ((numFormat.IndexOf("d\\-mmm\\-yy") != -1)) {
                            cellval = dt.ToString("d-MMM-yy");
                        }
                        else if ((numFormat.IndexOf("mmm\\-yy;@") != -1)) {
                            cellval = dt.ToString("MMM-yy");
                        }
                        else if ((numFormat.IndexOf("m/d;@") != -1)) {
                            cellval = dt.ToString("M/d");
                        }
                        else if ((numFormat.IndexOf("dddd\\,\\ mmmm\\ dd\\,\\ yyyy") != -1)) {
                            cellval = dt.ToLongDateString();
                        }
                        else if ((numFormat.IndexOf("mmmm\\ d\\,\\ yyyy;@") != -1)) {
                            cellval = dt.ToString("MMMM d, yyyy");
                        }
                        else if ((numFormat.IndexOf("m/d/yy\\ h:mm\\ AM/PM;@") != -1)) {
                            cellval = dt.ToString("g").Replace("/20", "/");
                        }
                        else if ((numFormat.IndexOf("m/d/yy\\ h:mm;@") != -1)) {
                            cellval = dt.ToString("M/d/yy HH:mm");
                        }
                        else if ((numFormat.IndexOf("h:mm:ss\\ AM/PM") != -1)) {
                            cellval = dt.ToString("T");
                        }
                        else if ((numFormat.IndexOf("h:mm\\ AM/PM;@") != -1)) {
                            cellval = dt.ToString("t");
                        }
                        else if ((numFormat.IndexOf("h:mm;@") != -1)) {
                            cellval = dt.ToString("H:mm");
                        }
                        else if ((numFormat.IndexOf("h:mm:ss;@") != -1)) {
                            cellval = dt.ToString("H:mm:ss");
                        }
                        else if ((numFormat.IndexOf("mm:ss.0;@") != -1)) {
                            cellval = dt.ToString("mm:ss.0");
                        }
                        else if ((numFormat.IndexOf("[h]:mm:ss;@") != -1)) {
                            cellval = dt.ToString("H:mm:ss");
                        }
                        else {
                            // Unmatched formats fall back to the culture's short date pattern.
                            cellval = dt.ToShortDateString();
                        }
                    }
                    else if ((cell.getType() == CellType.ERROR)) {
                        cellval = "#ERR";
                    }
                    else if ((cell.getType() == CellType.BOOLEAN)) {
                        cellval = cell.getContents().ToUpper();
                    }
                    else {
                        cellval = cell.getContents();
                    }
                    // HtmlEncode runs before the link tests, as in the other methods.
                    cellval = WebUtility.HtmlEncode(cellval);
                    // The e-mail test runs first, so its link wins when both patterns match.
                    if (this.IsEmailAddress(cellval)) {
                        cellval = ("<A HREF = \'mailto:" + cellval + "\'>" + cellval + "</A>");
                    }
                    else if (this.IsUrl(cellval)) {
                        if (this.newBrowserWindow) {
                            cellval = ("<A HREF = \'" + cellval + "\' TARGET=\'_new\'>" + cellval + "</A>");
                        }
                        else {
                            cellval = ("<A HREF = \'" + cellval + "\' TARGET=\'_parent\'>" + cellval + "</A>");
                        }
                    }
                    else {
                        // Bold weight above 400 gets STRONG. The paragraph then sets the font
                        // family, a size of eight times the point size as a percentage, and the
                        // colour, with red from a [Red] branch taking precedence.
                        if ((style.getFont().getBoldWeight() > 400)) {
                            cellval = ("<STRONG>" + (cellval + "</STRONG>"));
                        }
                        int pointsize = (style.getFont().getPointSize() * 8);
                        if ((cellFontColourHtml == null)) {
                            cellFontColourHtml = style.getFont().getColor().getHtmlDescription();
                        }
                        cellval = ("<P STYLE=\'font-family:" + style.getFont().getName() + ";font-size:" + pointsize.ToString() + "%;color:" + cellFontColourHtml + "\'>" + cellval + "</P>");
                    }
                    // The strike-out and script-style wrappers surround the built value, link or
                    // paragraph.
                    if (style.getFont().isStruckout()) {
                        if ((style.getFont().getScriptStyle().getDescription() == "super")) {
                            strBuf.Append("<S><SUP>");
                            strBuf.Append(cellval);
                            strBuf.Append("</SUP></S>");
                        }
                        else if ((style.getFont().getScriptStyle().getDescription() == "sub")) {
                            strBuf.Append("<S><SUB>");
                            strBuf.Append(cellval);
                            strBuf.Append("</SUB></S>");
                        }
                        else {
                            strBuf.Append("<S>");
                            strBuf.Append(cellval);
                            strBuf.Append("</S>");
                        }
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == "super")) {
                        strBuf.Append("<SUP>");
                        strBuf.Append(cellval);
                        strBuf.Append("</SUP>");
                    }
                    else if ((style.getFont().getScriptStyle().getDescription() == "sub")) {
                        strBuf.Append("<SUB>");
                        strBuf.Append(cellval);
                        strBuf.Append("</SUB>");
                    }
                    else {
                        strBuf.Append(cellval);
                    }
                    strBuf.Append("</TD>");
                }
                // Trailing row number, independent of suppressRowNumbers.
                if (this.rowNumbersAtRight) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'");
                    strBuf.Append(" HEIGHT=\'");
                    strBuf.Append(rowHeight.ToString());
                    strBuf.Append("\'>");
                    strBuf.Append((row + 1).ToString());
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            // Bottom letter row, governed only by colLettersAtBottom.
            if (this.colLettersAtBottom) {
                strBuf.Append("<TR ALIGN=\'RIGHT\' NOWRAP>");
                if ((suppressRowNumbers != true)) {
                    strBuf.Append("<TD>");
                    strBuf.Append("");
                    strBuf.Append("</TD>");
                }
                for (int col = this.startCol; col <= this.endCol; col++) {
                    strBuf.Append("<TD ALIGN=\'CENTER\'>");
                    strBuf.Append(this.ColumnToLetters(col));
                    strBuf.Append("</TD>");
                }
                strBuf.Append("</TR>\r\n");
            }
            strBuf.Append("</TBODY>\r\n</TABLE>\r\n</DIV>");
            // Returns the fragment; the DIV and TABLE opened above are closed just before this.
            return strBuf.ToString();
        }
        
        /// <summary>
        /// Reports whether the regular expression from bm.fe matches the given text; Regex.IsMatch
        /// finds a match anywhere unless the pattern itself is anchored. Callers pass HTML-encoded
        /// text.
        /// </summary>
        private bool IsEmailAddress(String cellval) {
            String emailPattern = bm.fe("XAB3ACsAKAAtAFwAdwArACkAKgAoAFwALgBcAHcAKwApAA");
            // The pattern is parsed again on every call; an invalid pattern would throw
            // ArgumentException here.
            Regex re = new Regex(emailPattern);
            if (re.IsMatch(cellval)) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Same shape as IsEmailAddress with a different pattern. The callers test it only after
        /// the e-mail test has failed.
        /// </summary>
        private bool IsUrl(String cellval) {
            String urlPattern = bm.fe("KABoAHQAdABwAHMAPwA6AFwALwBcAC8AKQA/AFwAdwB7ADIAfQAoAFwALgBcAHcAKwApAC0APwApACoA");
            Regex re = new Regex(urlPattern);
            if (re.IsMatch(cellval)) {
                return true;
            }
            return false;
        }
        
        // Convert column number to capitalized letter (Excel like column numbering)
        private String ColumnToLetters(int col) {
            // Indices outside 0..255 return fixed bm.fe text instead of throwing.
            if (((col < 0) 
                        || (col > 255))) {
                return bm.fe("RQBSAFIA");
            }
            // Twenty-six single-entry labels, used directly for indices 0 to 25.
            String[] alphArr = new String[] {
                    bm.fe("QQA="), 
                    bm.fe("QgA="), 
                    bm.fe("QwA="), 
                    bm.fe("RAA="), 
                    bm.fe("RQA="), 
                    bm.fe("RgA="), 
                    bm.fe("RwA="), 
                    bm.fe("SAA="), 
                    bm.fe("SQA="), 
                    bm.fe("SgA="), 
                    bm.fe("SwA="), 
                    bm.fe("TAA="), 
                    bm.fe("TQA="), 
                    bm.fe("TgA="), 
                    bm.fe("TwA="), 
                    bm.fe("UAA="), 
                    bm.fe("UQA="), 
                    bm.fe("UgA="), 
                    bm.fe("UwA="), 
                    bm.fe("VAA="), 
                    bm.fe("VQA="), 
                    bm.fe("VgA="), 
                    bm.fe("VwA="), 
                    bm.fe("WAA="), 
                    bm.fe("WQA="), 
                    bm.fe("WgA=")};
            if ((col < 26)) {
                return alphArr[col];
            }
            // 230 two-entry labels cover indices 26 to 255, since 26 + 230 = 256. Entry k is
            // alphArr[k / 26] + alphArr[k % 26], filled in row-major order.
            String[] dblArr = new String[230];
            int count = 0;
            // The count check on the outer loop stops filling after 230; the break below leaves
            // only the inner loop.
            for (int i = 0; (i < 26) && (count < 230); i++) {
                for (int j = 0; (j < 26); j++) {
                    dblArr[count] = (alphArr[i] + alphArr[j]);
                    count++;
                    if ((count == 230)) {
                        break;
                    }
                }
            }
            // Index 27 maps to entry 1, alphArr[0] + alphArr[1]; index 255 maps to entry 229,
            // alphArr[8] + alphArr[21].
            return dblArr[(col - 26)];
        }
        
        // Get the row number from the user's input string when calling the class - returns a numeric string stripped of alphas
        private String GetRowDigits(String s) {
            // Collects every digit in order wherever it appears, so "B4" gives "4" and "A1B2"
            // gives "12".
            String result = "";
            // A null argument makes foreach throw NullReferenceException, which the empty catch
            // swallows, so the empty string is returned; Int32.Parse in the caller then throws
            // FormatException.
            try {
                foreach (Char c in s) {
                    if (Char.IsDigit(c)) {
                        result = (result + c);
                    }
                }
            }
            catch {
            }
            return result;
        }
        
        // Get the column letters from the user's input string when calling the class - returns a string stripped of numeric
        private String GetColumnLetters(String s) {
            // Keeps every character that Char.IsLetter accepts, in order: "AB12" gives "AB".
            // Letters outside ASCII count too.
            String result = "";
            try {
                foreach (Char c in s) {
                    if (Char.IsLetter(c)) {
                        result = (result + c);
                    }
                }
            }
            catch {
            }
            return result;
        }
        
        // This function looks for the '0' numeric cells that indicate required floating point display - returns number of '0' placeholders
        private int CountDecimalZeros(String numeric) {
            // Counts the run of characters equal to one bm.fe value that immediately follows the
            // first occurrence of another bm.fe value in the format. Counting stops at the first
            // different character.
            int counter = 0;
            // IndexOf returns -1 when the separator is missing, so a startpoint of 0 means "not
            // found". A separator at position 0 gives startpoint 1 and is still counted after.
            int startpoint = (numeric.IndexOf(bm.fe("LgA=")) + 1);
            if ((startpoint == 0)) {
                return counter;
            }
            // If the separator is the last character, the loop runs zero times and 0 is returned.
            for (int i = startpoint; (i < numeric.Length); i++) {
                if ((numeric.Substring(i, 1) != bm.fe("MAA="))) {
                    break;
                }
                counter++;
            }
            return counter;
        }
        
        // Convert alphanumeric column to numeric representation (Excel Column Emulation)
        private int ColumnLettersToNumber(String letters) {
            int answer;
            int offset = 0;
            // Upper-casing first makes "b" and "B" give the same number.
            letters = letters.ToUpper();
            // Single letter: the ASCII value minus 64 minus 1, so "A" (65) gives 0 and "C" (67)
            // gives 2.
            if ((letters.Length == 1)) {
                return ((this.GetAsciiValue(letters) - 64) 
                            - 1);
            }
            // Two letters: the first letter's value minus 64, times 26, plus the second letter's
            // value minus 64, minus 1. "AA" gives 26 + 1 - 1 = 26, and "IV" gives 9 × 26 + 22 - 1
            // = 255.
            if ((letters.Length == 2)) {
                answer = (this.GetAsciiValue(letters.Substring(0, 1)) - 64);
                offset = ((answer * 26) 
                            + (this.GetAsciiValue(letters.Substring(1, 1)) - 64));
                offset = (offset - 1);
            }
            // Past 255, as with "IW", which gives 256, the result becomes -1. The constructors
            // refuse -1 for a start column.
            if ((offset > 255)) {
                offset = -1;
            }
            return offset;
        }
        
        // Return the value of the ASCII character
        private int GetAsciiValue(String letter) {
            // Returns the first byte of the ASCII encoding. ASCIIEncoding replaces characters
            // above 127 with '?' (63), and an empty string makes the [0] index throw
            // IndexOutOfRangeException.
            return Encoding.ASCII.GetBytes(letter)[0];
        }
    }
}
