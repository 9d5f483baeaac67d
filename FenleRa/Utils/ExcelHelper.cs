using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace FenleRa.Utils
{
    /// <summary>
    /// Reads Excel workbooks (.xls and .xlsx).
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// The sheet as a table of text: the first row holds the headers, and a header found in
        /// the mapping becomes its mapped column name. An empty sheet name means the first sheet.
        /// </summary>
        public static DataTable ExcelToTable(string path, Dictionary<string, string> headerToColumn, string sheetName)
        {
            var table = new DataTable();
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var workbook = WorkbookFactory.Create(stream);
                var sheet = string.IsNullOrEmpty(sheetName) ? workbook.GetSheetAt(0) : workbook.GetSheet(sheetName);
                var formatter = new DataFormatter();
                var header = sheet.GetRow(sheet.FirstRowNum);
                if (header == null)
                {
                    return table;
                }
                var cells = new List<int>();
                foreach (var cell in header.Cells)
                {
                    var text = formatter.FormatCellValue(cell).Trim();
                    table.Columns.Add(headerToColumn.TryGetValue(text, out var column) ? column : text);
                    cells.Add(cell.ColumnIndex);
                }
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    var row = sheet.GetRow(i);
                    if (row == null)
                    {
                        continue;
                    }
                    var newRow = table.NewRow();
                    for (int j = 0; j < cells.Count; j++)
                    {
                        newRow[j] = formatter.FormatCellValue(row.GetCell(cells[j]));
                    }
                    table.Rows.Add(newRow);
                }
            }
            return table;
        }
    }
}
