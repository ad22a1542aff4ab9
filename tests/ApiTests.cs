/*
 * Checks the reading layer directly, on one-sheet .xls files built by HtmlTests.Book: how cells
 * are typed and rendered as text, how fill colours come out, and how number formats read. The
 * static import of HtmlTests supplies Book, Put and Styled. The CellType alias picks the library's
 * enum over NPOI's enum of the same name.
 */
using System;
using GardeVel.xl;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Xunit;
using CellType = GardeVel.xl.CellType;
using static HtmlTests;

public class ApiTests {
    [Fact]
    public void CellTypesTellDatesFromNumbersAndFormulasByTheirResult() {
        Sheet sheet = Book((book, s) => {
            ICellStyle dateStyle = Styled(book, "m/d/yy");
            // Put takes the row and then the column, while getCell takes the column and then the
            // row, so Put(s, 0, 1) is read back as getCell(1, 0).
            Put(s, 0, 0).SetCellValue(45000);
            ICell date = Put(s, 0, 1);
            date.SetCellValue(45000);
            // The same value as the cell beside it, with only the style changed, so the type must
            // come out as DATE instead of NUMBER.
            date.CellStyle = dateStyle;
            // Book evaluates these formulas before saving, so each one has the cached result that
            // getType classifies.
            Put(s, 1, 0).SetCellFormula("1+1");
            Put(s, 1, 1).SetCellFormula("\"a\"&\"b\"");
            Put(s, 1, 2).SetCellFormula("1>0");
            Put(s, 1, 3).SetCellFormula("1/0");
            ICell dateFormula = Put(s, 1, 4);
            dateFormula.SetCellFormula("DATE(2026,1,2)");
            dateFormula.CellStyle = dateStyle;
        }).getSheet(0);
        Assert.Equal(CellType.NUMBER, sheet.getCell(0, 0).getType());
        Assert.Equal(CellType.DATE, sheet.getCell(1, 0).getType());
        // Column 5 lies past the row's cells, yet a Cell still comes back, typed EMPTY.
        Assert.Equal(CellType.EMPTY, sheet.getCell(5, 0).getType());
        Assert.Equal(CellType.NUMBER_FORMULA, sheet.getCell(0, 1).getType());
        Assert.Equal(CellType.STRING_FORMULA, sheet.getCell(1, 1).getType());
        Assert.Equal("ab", sheet.getCell(1, 1).getContents());
        Assert.Equal(CellType.BOOLEAN_FORMULA, sheet.getCell(2, 1).getType());
        Assert.Equal(CellType.FORMULA_ERROR, sheet.getCell(3, 1).getType());
        Assert.Equal("#DIV/0!", sheet.getCell(3, 1).getContents());
        Assert.Equal(CellType.DATE_FORMULA, sheet.getCell(4, 1).getType());
        // The text depends on the culture, so it is parsed back instead of being compared as a
        // string.
        Assert.Equal(new DateTime(2026, 1, 2), Convert.ToDateTime(sheet.getCell(4, 1).getContents()));
    }

    [Fact]
    public void ColoursComeFromThePaletteAndNoFillIsTheDefaultBackground() {
        Sheet sheet = Book((book, s) => {
            ICellStyle filled = book.CreateCellStyle();
            filled.FillForegroundColor = HSSFColor.Yellow.Index;
            filled.FillPattern = FillPattern.SolidForeground;
            ICell cell = Put(s, 0, 0);
            cell.SetCellValue("filled");
            cell.CellStyle = filled;
            Put(s, 0, 1).SetCellValue("plain");
        }).getSheet(0);
        Assert.Equal("#FFFF00", sheet.getCell(0, 0).getCellFormat().getBackgroundColor().getHtmlDescription());
        Assert.Equal("defaultbackground", sheet.getCell(1, 0).getCellFormat().getBackgroundColor().getHtmlDescription());
    }

    [Fact]
    public void GeneralFormatIsEmptyAndOthersAreKept() {
        Sheet sheet = Book((book, s) => {
            Put(s, 0, 0).SetCellValue(1);
            ICell cell = Put(s, 0, 1);
            cell.SetCellValue(1);
            cell.CellStyle = Styled(book, "0.00");
        }).getSheet(0);
        // A cell with no style set reads General, which Format gives as "".
        Assert.Equal("", sheet.getCell(0, 0).getCellFormat().getFormat().getFormatString());
        Assert.Equal("0.00", sheet.getCell(1, 0).getCellFormat().getFormat().getFormatString());
    }
}
