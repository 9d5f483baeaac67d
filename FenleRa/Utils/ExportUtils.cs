using System.Collections.Generic;
using System.Data;
using System.IO;
using Export;
using Microsoft.Win32;
using NPOI.XSSF.UserModel;

namespace FenleRa.Utils
{
    /// <summary>
    /// Saves tables and templates to files the user picks.
    /// </summary>
    public class ExportUtils
    {
        /// <summary>
        /// Asks for a file name (the title by default) and writes the columns' headers and values
        /// as an .xlsx workbook.
        /// </summary>
        public static void ToExcel(DataTable table, List<ExcelGridTextColumn> columns, string title)
        {
            var dialog = new SaveFileDialog { FileName = title, DefaultExt = ".xlsx", Filter = "Excel|*.xlsx" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet(title);
            var header = sheet.CreateRow(0);
            for (int j = 0; j < columns.Count; j++)
            {
                header.CreateCell(j).SetCellValue(columns[j].Header);
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                var row = sheet.CreateRow(i + 1);
                for (int j = 0; j < columns.Count; j++)
                {
                    row.CreateCell(j).SetCellValue(table.Rows[i][columns[j].ColumnName].ToString());
                }
            }
            using (var stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// Copies the template file at templatePath to a file the user picks, named fileName by
        /// default.
        /// </summary>
        public static void DownloadTemplate(string fileName, string templatePath)
        {
            var dialog = new SaveFileDialog { FileName = fileName, Filter = "Excel|*" + Path.GetExtension(fileName) };
            if (dialog.ShowDialog() == true)
            {
                File.Copy(templatePath, dialog.FileName, true);
            }
        }
    }
}
