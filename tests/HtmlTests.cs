/*
 * Runs the Html renderer end to end. Each test builds a workbook with NPOI, saves it as a
 * temporary .xls, reopens it and checks the markup in the page or table that Html produces. The
 * helpers are shared with ApiTests through a static import. The assertions cover escaping of cell
 * text and titles, formatted values, formula and comment titles, row-number cells, sheet lookup by
 * name, and the exceptions for bad arguments.
 */
using System;
using System.IO;
using GardeVel.xl;
using GardeVel.xl.util;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Xunit;

public class HtmlTests {
    // Makes a workbook with NPOI, saves it as a temporary .xls and opens it as the program does.
    internal static Workbook Book(Action<HSSFWorkbook, ISheet> fill) {
        HSSFWorkbook book = new HSSFWorkbook();
        fill(book, book.CreateSheet("First"));
        // Stores computed results for every formula in the saved file; Cell.getType and the value
        // assertions read these cached results.
        HSSFFormulaEvaluator.EvaluateAllFormulaCells(book);
        String path = Path.GetTempFileName();
        using (FileStream output = File.Create(path)) {
            book.Write(output);
        }
        // Reopens the file through Workbook.getWorkbook, the same loading path the example program
        // uses.
        return Workbook.getWorkbook(path);
    }

    internal static ICell Put(ISheet sheet, int row, int col) {
        // Reuses the row when it already exists, so several cells can be placed on one row.
        IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
        return r.CreateCell(col);
    }

    internal static ICellStyle Styled(HSSFWorkbook book, String format) {
        ICellStyle style = book.CreateCellStyle();
        // GetFormat returns the index of the format string, adding the string to the workbook when
        // it is new.
        style.DataFormat = book.CreateDataFormat().GetFormat(format);
        return style;
    }

    [Fact]
    public void PageHoldsHeadingTitleValuesBoldRedAndRowNumbers() {
        Workbook wb = Book((book, sheet) => {
            IFont bold = book.CreateFont();
            bold.IsBold = true;
            IFont red = book.CreateFont();
            red.Color = HSSFColor.Red.Index;
            ICellStyle boldStyle = book.CreateCellStyle();
            boldStyle.SetFont(bold);
            ICellStyle redStyle = book.CreateCellStyle();
            redStyle.SetFont(red);
            ICell a1 = Put(sheet, 0, 0);
            a1.SetCellValue("Name");
            a1.CellStyle = boldStyle;
            ICell b2 = Put(sheet, 1, 1);
            b2.SetCellValue("Warning");
            b2.CellStyle = redStyle;
            Put(sheet, 2, 2).SetCellValue("Last");
            Put(sheet, 2, 0).SetCellValue("<script>x</script>");
        });
        String path = Path.GetTempFileName();
        new Html(wb, 0, 0, 0, 2, 2).CreateHtmlFile(path, "Heading", "Title");
        // The page is decoded as UTF-16 (Encoding.Unicode), so that is the encoding the output
        // file is expected to have.
        String page = File.ReadAllText(path, System.Text.Encoding.Unicode);
        Assert.Contains("<STRONG>Heading</STRONG>", page);
        Assert.Contains("<TITLE>Title</TITLE>", page);
        Assert.Contains("<STRONG>Name</STRONG>", page);
        Assert.Contains("color:#FF0000'>Warning</P>", page);
        Assert.Contains("Last", page);
        // Cell text must be HTML-escaped: the script tag may appear only as entities, never as
        // markup.
        Assert.Contains("&lt;script&gt;x&lt;/script&gt;", page);
        Assert.DoesNotContain("<script>", page);
        // Expects the numbers 1 to 3 in cells for the three rows 0 to 2, so row numbers start at
        // one.
        for (int row = 1; row <= 3; row++) {
            Assert.Contains("'>" + row + "</TD>", page);
        }
    }

    [Fact]
    public void TableShowsFormulaAndCommentTitlesWithRowNumbersAtRight() {
        Workbook wb = Book((book, sheet) => {
            Put(sheet, 0, 0).SetCellValue(2);
            Put(sheet, 1, 0).SetCellValue(3);
            Put(sheet, 0, 1).SetCellFormula("SUM(A1:A2)");
            Put(sheet, 0, 2).SetCellFormula("IF(A1>1,\"it's\",\"no\")");
            ICell noted = Put(sheet, 1, 1);
            noted.SetCellValue("seen");
            IComment comment = sheet.CreateDrawingPatriarch().CreateCellComment(new HSSFClientAnchor(0, 0, 0, 0, 3, 1, 5, 4));
            // The quotes and tags in the comment are there to check escaping inside the
            // single-quoted TITLE attribute.
            comment.String = new HSSFRichTextString("checked by 'O' <b>hand</b>");
            noted.CellComment = comment;
        });
        String table = new Html(wb, 0, 0, 0, 1, 2, true, true, false, true, true, false).CreateHtmlTable();
        Assert.Contains("TITLE='Formula: SUM(A1:A2)'", table);
        // The cached result of SUM over 2 and 3 shows as 5.
        Assert.Contains(">5</P>", table);
        // Inside the attribute, > becomes &gt;, double quotes become &quot; and the apostrophe
        // becomes &#39;.
        Assert.Contains("TITLE='Formula: IF(A1&gt;1,&quot;it&#39;s&quot;,&quot;no&quot;)'", table);
        Assert.Contains("TITLE='checked by &#39;O&#39; &lt;b&gt;hand&lt;/b&gt;'", table);
        // A row number directly before </TR> means the number cell ends its row.
        Assert.Contains("'>1</TD></TR>", table);
        Assert.Contains("'>2</TD></TR>", table);
        Assert.DoesNotContain("<TR ALIGN='RIGHT' NOWRAP>", table);
    }

    [Fact]
    public void SheetByNameAndTheErrorsHtmlRaises() {
        Workbook wb = Book((book, sheet) => {
            Put(book.CreateSheet("Second"), 0, 0).SetCellValue("on the second sheet");
        });
        Assert.Contains("on the second sheet", new Html(wb, "Second", 0, 0, 0, 0).CreateHtmlTable());
        // An unknown sheet name fails only when the table is built, with this message, while the
        // out-of-range 70000 and the null workbook fail in the constructor.
        Exception unknown = Assert.Throws<Exception>(() => new Html(wb, "Missing", 0, 0, 0, 0).CreateHtmlTable());
        Assert.Equal("Unable to get sheet - check name/number", unknown.Message);
        Assert.Throws<Exception>(() => new Html(wb, 0, 70000, 0, 0, 0));
        Assert.Throws<Exception>(() => new Html(null, 0, 0, 0, 0, 0));
    }

    [Fact]
    public void ValuesAreShownInTheirFormats() {
        DateTime day = new DateTime(2026, 3, 4);
        Workbook wb = Book((book, sheet) => {
            ICell fixedPoint = Put(sheet, 0, 0);
            fixedPoint.SetCellValue(3.14159);
            fixedPoint.CellStyle = Styled(book, "0.00");
            ICell thousands = Put(sheet, 0, 1);
            thousands.SetCellValue(1234567);
            thousands.CellStyle = Styled(book, "#,##0");
            ICell date = Put(sheet, 0, 2);
            date.SetCellValue(day);
            date.CellStyle = Styled(book, "m/d/yy");
            Put(sheet, 0, 3).SetCellValue(true);
            Put(sheet, 0, 4).SetCellErrorValue(FormulaError.DIV0.Code);
            Put(sheet, 0, 5).SetCellValue(2.5);
        });
        String table = new Html(wb, 0, 0, 0, 0, 5).CreateHtmlTable();
        Assert.Contains(">3.14</P>", table);
        Assert.Contains(">1,234,567</P>", table);
        // The expected text follows the machine's short date pattern, so the test holds under any
        // culture.
        Assert.Contains(">" + day.ToShortDateString() + "</P>", table);
        Assert.Contains(">TRUE</P>", table);
        // An error cell shows #ERR in the table, unlike Cell.getContents, which gives the error's
        // own text.
        Assert.Contains(">#ERR</P>", table);
        Assert.Contains(">2.5</P>", table);
    }

    [Fact]
    public void WholeSheetReachesTheWidestRowWhereverItIs() {
        Workbook wb = Book((book, sheet) => {
            Put(sheet, 0, 0).SetCellValue("top");
            // Only row 1 reaches column 2, so the whole-sheet rendering must size itself by the
            // widest row, not by the first one.
            Put(sheet, 1, 2).SetCellValue("far corner");
        });
        Assert.Contains("far corner", new Html(wb, 0, "").CreateHtmlTable());
        MemoryStream page = new MemoryStream();
        // The stream overload is expected to write the same UTF-16 text as the file overload.
        new Html(wb, 0, "").CreateHtmlFile(page, "", "");
        Assert.Contains("far corner", System.Text.Encoding.Unicode.GetString(page.ToArray()));
    }

    [Fact]
    public void StyledTableHoldsEachValue() {
        Workbook wb = Book((book, sheet) => {
            Put(sheet, 0, 0).SetCellValue("alpha");
            Put(sheet, 0, 1).SetCellValue(42);
            Put(sheet, 1, 0).SetCellValue("omega");
        });
        // Checks only that each value is present, not how it is styled.
        String table = new Html(wb, 0, 0, 0, 1, 1).CreateStyledHtmlTable();
        Assert.Contains("alpha", table);
        Assert.Contains("42", table);
        Assert.Contains("omega", table);
    }
}
