/*
 * Builds named DataColumn objects, optionally with a default value, for extra columns that callers
 * add to DataTables. The static properties are shortcuts for fixed column names such as the
 * IsSelected flag.
 */
using System;
using System.Data;

namespace FenleRa.Utils
{
    public class DataColumnUtils
    {
        /// <summary>
        /// 创建DataColumn，设置默认值
        /// </summary>
        /// <param name="columnName">字段名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static DataColumn Create(String columnName, Object defaultValue)
        {
            // No DataType is set, so the column keeps the DataColumn default type, string.
            var column = new DataColumn();
            column.ColumnName = columnName;
            column.DefaultValue = defaultValue;
            return column;
        }
        /// <summary>
        /// 创建DataColumn
        /// </summary>
        /// <param name="columnName">字段名</param>
        /// <returns></returns>
        public static DataColumn Create(String columnName){
            var column = new DataColumn();
            column.ColumnName = columnName;
            return column;
        }
        /// <summary>
        /// 返回IsSelected
        /// </summary>
        public static DataColumn IsSelected { get => Create("IsSelected"); }
        /// <summary>
        /// 返回IsSelected,默认值true
        /// </summary>
        public static DataColumn IsSelectedDefaultTrue { get => Create("IsSelected", true); }
        /// <summary>
        /// 返回IsSelected,默认值false
        /// </summary>
        public static DataColumn IsSelectedDefaultFalse { get => Create("IsSelected", false); }
        /// <summary>
        /// 返回RowStatus,默认值0
        /// </summary>
        public static DataColumn RowStatus { get => Create("RowStatus", 0); }

        /// <summary>
        /// Each of these getters calls Create again and returns a new column. This matters because
        /// a DataColumn can belong to only one DataTable, and reusing one instance in a second
        /// table would throw.
        /// </summary>
        public static DataColumn CHECK_RESULT { get => Create("CHECK_RESULT", 0); }
        /// <summary>
        /// 返回RowResult
        /// </summary>
        public static DataColumn RowResult { get => Create("RowResult", ""); }
        /// <summary>
        /// 返回MapResult，默认值→
        /// </summary>
        public static DataColumn MapResult { get => Create("MapResult", "→"); }
    }
}
