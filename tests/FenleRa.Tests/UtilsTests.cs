/*
 * Checks helper classes without the server fixture: value conversion, text lookup, saved settings,
 * Excel import and the weighing device default. Several tests change process-wide state:
 * SerializeUtils' cached instances and the persisted OrderInputPreSettingModel and
 * ScanWeightSettingModel. Changes made in one test stay visible to later tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Core.Proxy;
using Core.Utils;
using FenleRa.Models.Settings;
using FenleRa.Utils;
using NPOI.XSSF.UserModel;
using Primary.ViewModels.SystemSetting;
using Xunit;

namespace FenleRa.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void ConverterFollowsItsRules()
        {
            // Together these assertions require that "True"/"False" become 1/0 for numbers and
            // that 1 and "0" become booleans. Null and DBNull become null for nullable or
            // reference targets and the default value for value types. Text that cannot be parsed
            // throws FormatException instead of giving a default.
            Assert.Equal(1, Converter.Convert<int?>("True"));
            Assert.Equal(0m, Converter.Convert<decimal>("False"));
            Assert.True(Converter.Convert<bool?>(1));
            Assert.False(Converter.Convert<bool>("0"));
            Assert.Null(Converter.Convert<int?>(null));
            Assert.Null(Converter.Convert<int?>(DBNull.Value));
            Assert.Null(Converter.Convert<string>(DBNull.Value));
            Assert.Equal(0, Converter.Convert<int>(DBNull.Value));
            Assert.Equal(default(DateTime), Converter.Convert<DateTime>(null));
            Assert.Throws<FormatException>(() => Converter.Convert<int>("not a number"));
            Assert.Equal(12.5m, Converter.Convert<decimal?>("12.5"));
        }

        [Fact]
        public void LanguageFormatsArgumentKeysAndKnowsUnknownKeys()
        {
            // Extra keys are looked up themselves and their texts fill the placeholders of the
            // first key's text.
            var text = Language.Get("Lang.Alert.Select", "Lang.ServiceProvider");

            Assert.Equal(string.Format(Language.Get("Lang.Alert.Select"), Language.Get("Lang.ServiceProvider")), text);
            Assert.Contains(Language.Get("Lang.ServiceProvider"), text);
            // An unknown key gives null from Get, but TryGet returns the key itself.
            Assert.Null(Language.Get("Lang.No.Such.Key"));
            Assert.Equal("Lang.No.Such.Key", Language.TryGet("Lang.No.Such.Key"));
            // Settings values such as server.url are read through the same Get as texts.
            Assert.StartsWith("http://", Language.Get("server.url"));
        }

        [Fact]
        public void SerializeUtilsKeepsBagRulesAcrossASaveAndAFreshLoad()
        {
            var setting = SerializeUtils.Get<OrderInputPreSettingModel>();
            // Get returns one cached instance per type until that cache entry is removed.
            Assert.Same(setting, SerializeUtils.Get<OrderInputPreSettingModel>());
            var rules = new DataTable();
            rules.Columns.Add("IsSelected", typeof(bool));
            rules.Columns.Add("Name");
            rules.Columns.Add("BagType");
            rules.Rows.Add(false, "AB", "SZ");
            rules.Rows.Add(true, "CD", "GZ");
            setting.BagRuleData = rules;
            setting.IsReadWeight = true;
            SerializeUtils.Save<OrderInputPreSettingModel>();

            // Removing the private cache entry forces the next Get to read what Save wrote instead
            // of returning the object in memory.
            var instances = (IDictionary<Type, object>)typeof(FenleRa.Utils.SerializeUtils).GetField("instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            instances.Remove(typeof(OrderInputPreSettingModel));
            var loaded = SerializeUtils.Get<OrderInputPreSettingModel>();

            Assert.NotSame(setting, loaded);
            Assert.True(loaded.IsReadWeight);
            // Row count, row order and a column that can be filtered with Select all survive the
            // save and reload.
            Assert.Equal(2, loaded.BagRuleData.Rows.Count);
            Assert.Equal("CD", loaded.BagRuleData.Rows[1]["Name"]);
            Assert.Single(loaded.BagRuleData.Select("BagType='GZ'"));
        }

        [Fact]
        public void ExcelHelperMapsHeadersOfTheFirstSheet()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("numbers");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue(Language.Get("Lang.Number"));
            header.CreateCell(1).SetCellValue("Memo");
            // Row 1 has no Memo cell and row 2 holds a number, which covers sparse rows and
            // numeric cells.
            sheet.CreateRow(1).CreateCell(0).SetCellValue("SZ1001");
            var row = sheet.CreateRow(2);
            row.CreateCell(0).SetCellValue(20002);
            row.CreateCell(1).SetCellValue("second");
            using (var stream = File.Create(path))
            {
                workbook.Write(stream);
            }

            // Only headers that match a dictionary key are renamed. The Memo header keeps its text
            // as the column name.
            var table = ExcelHelper.ExcelToTable(path, new Dictionary<string, string> { { Language.Get("Lang.Number"), "waybillNum" } }, "");

            Assert.Equal(new[] { "waybillNum", "Memo" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("SZ1001", table.Rows[0]["waybillNum"]);
            // The numeric cell 20002 comes back as the string "20002".
            Assert.Equal("20002", table.Rows[1]["waybillNum"]);
            Assert.Equal("second", table.Rows[1]["Memo"]);
            File.Delete(path);
        }

        [Fact]
        public void WeighingSettingTakesTheSavedNameElseTheFirstDevice()
        {
            // A null saved name makes the view model fall back to a fixed device name. A saved
            // name is used as it is. The last value assigned stays in the cached setting.
            SerializeUtils.Get<ScanWeightSettingModel>().Name = null;
            Assert.Equal("电子秤", new WeighingSettingViewModel().Name);

            SerializeUtils.Get<ScanWeightSettingModel>().Name = "量方机";
            Assert.Equal("量方机", new WeighingSettingViewModel().Name);
        }
    }
}
