namespace GardeVel.xl {
    using System;
    using System.IO;
    using NPOI.HSSF.UserModel;
    
    /// <summary> <p>An Excel workbook (.xls), read through NPOI.</p></summary>
    public class Workbook {
        private HSSFWorkbook book;
        
        private Workbook(HSSFWorkbook book) {
            this.book = book;
        }
        
        /// <summary> <p>Open an Excel workbook (.xls) from a file.</p></summary>
        public static Workbook getWorkbook(String file) {
            using (FileStream input = File.OpenRead(file)) {
                return new Workbook(new HSSFWorkbook(input));
            }
        }
        
        /// <summary> <p>The sheet at the index (0 is the first), or null where there is none.</p></summary>
        public Sheet getSheet(int index) {
            if (((index < 0) 
                        || (index >= this.book.NumberOfSheets))) {
                return null;
            }
            return new Sheet(this.book.GetSheetAt(index));
        }
        
        /// <summary> <p>The sheet of that name, or null where there is none.</p></summary>
        public Sheet getSheet(String name) {
            NPOI.SS.UserModel.ISheet found = this.book.GetSheet(name);
            if ((found == null)) {
                return null;
            }
            return new Sheet(found);
        }
    }
}
