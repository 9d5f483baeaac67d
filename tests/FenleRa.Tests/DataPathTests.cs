/*
 * Tests the data layer against the server that ServerFixture runs. It covers DataRequest queries
 * and posts, DataCache loads and the LoadingEvent reports they raise, the lists from
 * DynamicDataProvider and the two EnumProviders, the rule-text view models and WaybillNumberRule.
 * Some tests change server state, such as config keys, the USD rate and server.url, and then put
 * it back, so the order of steps inside those tests matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Core.Proxy;
using FenleRa.Data;
using FenleRa.Models;
using FenleRa.Utils;
using Newtonsoft.Json;
using Primary.ViewModels.SystemSetting;
using Xunit;

namespace FenleRa.Tests
{
    /// <summary>
    /// Joining the "Server" collection lets xUnit hand this class the shared ServerFixture and
    /// keeps it from running in parallel with other classes in that collection.
    /// </summary>
    [Collection("Server")]
    public class DataPathTests
    {
        /// <summary>
        /// Its Url is what server.url is set back to after the cache test points it elsewhere.
        /// </summary>
        private readonly ServerFixture server;

        public DataPathTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void DataRequestReadsWritesAndReportsErrors()
        {
            // The assertions show that result columns come back upper-cased and that the second
            // argument appends an IsSelected column that is false in every row.
            var table = DataRequest.Query("select t.name, t.exchange_rate from t_currency t order by t.name", DataColumnUtils.IsSelectedDefaultFalse);
            Assert.Equal(new[] { "NAME", "EXCHANGE_RATE", "IsSelected" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.True(table.Rows.Count > 0);
            Assert.All(table.Rows.Cast<DataRow>(), row => Assert.False(bool.Parse(row["IsSelected"].ToString())));

            // With no matching row, the default form returns null, while passing true as the third
            // argument returns every selected column as a key with a null value.
            Assert.Null(DataRequest.QueryDictionary("select t.value from t_config t where t.key = ?", "no.such.key"));
            var empty = DataRequest.QueryDictionary("select t.value, t.key from t_config t where t.key = ?", new object[] { "no.such.key" }, true);
            Assert.Equal(new[] { "VALUE", "KEY" }, empty.Keys);
            Assert.All(empty.Values, Assert.Null);
            // A column that is SQL null comes back as DBNull.Value, not null, so callers can tell
            // a null value from a missing row.
            var nullColumn = DataRequest.QueryDictionary("select t.name, null permission from t_role t where t.id = ?", new object[] { 1 }, true);
            Assert.Equal(DBNull.Value, nullColumn["PERMISSION"]);

            // Columns are mapped onto IntEntry by alias, so "t.id value" fills Value; roles 1 and
            // 2 are the expected active ones.
            var entries = DataRequest.QueryList<IntEntry>("select t.name, t.id value from t_role t where t.status = ? order by t.id", new object[] { 1 });
            Assert.Equal(new int?[] { 1, 2 }, entries.Select(e => e.Value));

            var added = DataRequest.Post<int?>("/config/add", JsonConvert.SerializeObject(new { key = "test.key", value = "v1" }));
            Assert.Equal("success", added.Status);
            Assert.Equal("v1", DataRequest.QueryDictionary("select t.value from t_config t where t.key = ?", "test.key")["VALUE"]);

            // A server-side failure surfaces as a plain Exception whose message names the failing
            // table.
            var error = Assert.Throws<Exception>(() => DataRequest.Query("select * from t_no_such_table"));
            Assert.Contains("t_no_such_table", error.Message);
        }

        [Fact]
        public void DataCacheReportsEachLoadAndFailsWithoutTheServer()
        {
            // The handler locks the list because Load below reports from other threads while this
            // test is still reading events.
            var events = new List<LoadingEvent>();
            DataCache.LogHandler = e => { lock (events) { events.Add(e); } };
            try
            {
                // A single load reports Start, Success and Finish in that order, each tagged with
                // the localised name of what was loaded.
                Assert.NotNull(DataCache.LoadExpressModel());
                Assert.Equal("Start,Success,Finish", string.Join(",", events.Select(e => e.Type)));
                Assert.All(events, e => Assert.Equal(Language.Get("Lang.ExpressModel"), e.Id));

                events.Clear();
                // Load must leave the thread pool's limits as they were, so the limits are read
                // before and after the call.
                ThreadPool.GetMaxThreads(out int workers, out int ports);
                DataCache.Load();
                ThreadPool.GetMaxThreads(out int workersAfter, out int portsAfter);
                // Put back before asserting, so a capped pool fails here instead of starving the runner.
                ThreadPool.SetMaxThreads(workers, ports);
                Assert.Equal(new[] { workers, ports }, new[] { workersAfter, portsAfter });
                // Load returns before its loads finish, so the test polls for up to 30 s until 15
                // Finish events have arrived, 15 being the number of loads the test expects Load
                // to start.
                var deadline = DateTime.Now.AddSeconds(30);
                while (events.Count(e => e.Type == LoadingEvent.LoadingEventType.Finish) < 15 && DateTime.Now < deadline)
                {
                    Thread.Sleep(100);
                }
                lock (events)
                {
                    Assert.Equal(15, events.Count(e => e.Type == LoadingEvent.LoadingEventType.Finish));
                    Assert.Equal(15, events.Count(e => e.Type == LoadingEvent.LoadingEventType.Success));
                }
                // Schedule is one of the tables that Load fills in the cache.
                Assert.True(DataCache.Schedule.Rows.Count > 0);

                events.Clear();
                // A free port has no listener, so the next request fails; LoadCurrency then
                // returns null and reports Failed with a non-empty message between Start and
                // Finish.
                ServerFixture.SetSetting("server.url", "http://127.0.0.1:" + ServerFixture.FreePort());
                Assert.Null(DataCache.LoadCurrency());
                Assert.Equal("Start,Failed,Finish", string.Join(",", events.Select(e => e.Type)));
                Assert.False(string.IsNullOrEmpty(events[1].Message));
            }
            finally
            {
                // Both the setting and the handler are static, so they are restored even if an
                // assertion fails, and later tests do not inherit them.
                ServerFixture.SetSetting("server.url", server.Url);
                DataCache.LogHandler = null;
            }
        }

        [Fact]
        public void DynamicDataListsFollowTheirRules()
        {
            // With Optional set, the list starts with a "none" entry whose ExchangeRate is null.
            var provider = new DynamicDataProvider { Optional = true };
            var currencies = provider.Currency;
            Assert.Equal(Language.Get("Lang.None"), currencies[0].Name);
            Assert.Null(currencies[0].ExchangeRate);
            Assert.Contains(currencies, c => c.Name == "USD" && c.ExchangeRate == 7.1m);

            // Site keeps only organizations of Type 3, so the full Organization list must be
            // longer.
            var sites = new DynamicDataProvider().Site;
            Assert.NotEmpty(sites);
            Assert.All(sites, s => Assert.Equal(3, s.Type));
            Assert.True(new DynamicDataProvider().Organization.Count > sites.Count);

            // TrackingConfig has one more entry than the table, a leading entry with an empty
            // Value.
            var tracking = new DynamicDataProvider().TrackingConfig;
            Assert.Equal("", tracking[0].Value);
            Assert.Equal(DataRequest.Query("select * from t_tracking_config").Rows.Count + 1, tracking.Count);

            var schedule = new DynamicDataProvider().Schedule;
            // Schedule names come from Language keys built as "Lang.Enum.Config." plus the key,
            // and JOB.LOG.CLEAN is left out of the list.
            Assert.Contains(schedule, e => e.Key == "JOB.ORDER.SYNC" && e.Name == Language.Get("Lang.Enum.Config.JOB.ORDER.SYNC"));
            Assert.DoesNotContain(schedule, e => e.Key == "JOB.LOG.CLEAN");

            var networks = new DynamicDataProvider().ConnectedTrackNetwrok;
            // This DataTable starts with a "none" row even though Optional is not set.
            Assert.Equal(Language.Get("Lang.None"), networks.Rows[0]["Name"]);
            Assert.Contains(networks.Rows.Cast<DataRow>(), r => (string)r["Name"] == "USPS");

            var extension = new DynamicDataExtension(DynamicDataExtension.TypeEnum.ServiceProvider) { Optional = true };
            // ProvideValue works with a null service provider, so the markup extension can be
            // called outside XAML.
            var providers = (List<ServiceProvider>)extension.ProvideValue(null);
            Assert.Equal(Language.Get("Lang.None"), providers[0].Name);
            Assert.True(providers.Count > 1);
        }

        [Fact]
        public void CachedListsReadTheCachedTable()
        {
            // The cache holds USD at 7.1 before the server is changed to 6.5, so Cache = true must
            // still read 7.1 while the default provider reads the new 6.5.
            DataCache.LoadCurrency();
            DataRequest.Post<int?>("/currency/update", JsonConvert.SerializeObject(new[] { new { name = "USD", exchangeRate = 6.5m } }));

            Assert.Contains(new DynamicDataProvider { Cache = true }.Currency, c => c.Name == "USD" && c.ExchangeRate == 7.1m);
            Assert.Contains(new DynamicDataProvider().Currency, c => c.Name == "USD" && c.ExchangeRate == 6.5m);
            // The rate is set back to 7.1 because other tests expect that value.
            DataRequest.Post<int?>("/currency/update", JsonConvert.SerializeObject(new[] { new { name = "USD", exchangeRate = 7.1m } }));

            // The "none" entry goes into the list handed out, never into the cached one.
            var cached = new DynamicDataProvider { Cache = true, Optional = true };
            DataCache.LoadRole();
            DataCache.LoadOrderTrack();
            DataCache.LoadConnectedServiceProvider();
            // The cache sizes are taken only after each table has been loaded, so they are the
            // baseline for the checks that follow.
            int roles = DataCache.Role.Rows.Count, tracks = DataCache.OrderTrack.Rows.Count, providers = DataCache.ConnectedServiceProvider.Count;
            // Reading twice means that a "none" entry written into the cache would show up as +2
            // on the second pass.
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(roles + 1, cached.Role.Rows.Count);
                Assert.Equal(tracks + 1, cached.OrderTracks.Rows.Count);
                Assert.Equal(providers + 1, cached.ConnectedServiceProvider.Count);
            }
            Assert.Equal(new[] { roles, tracks, providers }, new[] { DataCache.Role.Rows.Count, DataCache.OrderTrack.Rows.Count, DataCache.ConnectedServiceProvider.Count });
        }

        [Fact]
        public void QuestionTypesComeFromTheDatabase()
        {
            // The expected names are the distinct type values in t_order_check, and both sides are
            // sorted because the providers' order is not what is under test.
            var types = DataRequest.Query("select distinct(o.type) NAME from t_order_check o").Rows.Cast<DataRow>().Select(r => (string)r["NAME"]).OrderBy(n => n);
            var fenleRa = new FenleRa.Data.EnumProvider { Optional = true }.QuestionType;
            var primary = new Primary.Data.EnumProvider().QuestionType;

            Assert.Equal(Language.Get("Lang.None"), fenleRa[0].Name);
            Assert.Equal(types, fenleRa.Skip(1).Select(e => e.Name).OrderBy(n => n));
            // The FenleRa provider leaves Value null on every entry, the "none" entry included,
            // while the Primary provider adds no "none" entry here.
            Assert.All(fenleRa, e => Assert.Null(e.Value));
            Assert.Equal(types, primary.Select(e => e.Name).OrderBy(n => n));
        }

        [Fact]
        public void RuleTextPagesOpenWithTheStoredText()
        {
            // Each key is added when QueryDictionary finds no row and updated otherwise, so both
            // view models have known text to show.
            foreach (var key in new[] { "outbound.check", "track.setting" })
            {
                var stored = DataRequest.QueryDictionary("select t.value from t_config t where t.key = ?", key);
                DataRequest.Post<int?>(stored == null ? "/config/add" : "/config/update", JsonConvert.SerializeObject(new { key, value = key + " text" }));
            }

            Assert.Equal("outbound.check text", new DeductionSettingViewModel().RemoteCostDocument.Text);
            Assert.Equal("track.setting text", new TraceRouteSettingViewModel().RemoteCostDocument.Text);
            // transfernum.rule is not overwritten, so the page is compared with whatever the
            // server already stores.
            var rule = (string)DataRequest.QueryDictionary("select t.value from t_config t where t.key = ?", "transfernum.rule")["VALUE"];
            Assert.Equal(rule, new TransferNumRuleViewModel().RemoteCostDocument.Text);
        }

        [Fact]
        public void WaybillNumberRuleAppliesTheStoredRule()
        {
            // With the rule stored on the server, "ZZ100001CN" gives "100001", a plain seven-digit
            // number is kept as it is, and "AB12" gives null.
            Assert.Equal("100001", WaybillNumberRule.ReturnNo("ZZ100001CN"));
            Assert.Equal("1234567", WaybillNumberRule.ReturnNo("1234567"));
            Assert.Null(WaybillNumberRule.ReturnNo("AB12"));
        }
    }
}
