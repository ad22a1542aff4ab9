// Writes the first sheet of a workbook, whole, as an HTML page:
// dotnet run --project GardeVelxlutil/example -- BOOK.xls OUT.htm
using System;
using System.IO;
using GardeVel.xl;
using GardeVel.xl.util;

if (args.Length != 2) {
    Console.Error.WriteLine("usage: example BOOK.xls OUT.htm");
    return 1;
}
String name = Path.GetFileName(args[0]);
new Html(Workbook.getWorkbook(args[0]), 0, "").CreateHtmlFile(args[1], name, name);
Console.WriteLine(Path.GetFullPath(args[1]));
return 0;
