namespace Export
{
    /// <summary>
    /// A column of an Excel export: the header written and the table column it takes values from.
    /// </summary>
    public class ExcelGridTextColumn
    {
        public ExcelGridTextColumn(string header, string columnName)
        {
            this.Header = header;
            this.ColumnName = columnName;
        }

        public string Header { get; }
        public string ColumnName { get; }
    }
}
