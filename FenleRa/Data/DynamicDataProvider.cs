/*
 * Builds lookup lists for the application's selection lists, mostly from reference tables supplied
 * by DataCache. Most getters share one pattern. With Cache set, they read the matching DataCache
 * property and fall back to its Load method when that yields null; without it, they call the Load
 * method directly. They then convert each DataRow into a model object through Converter.Convert,
 * and with Optional set, put a "none" entry, whose text comes from Language.Get("Lang.None"), at
 * index 0. A few getters differ: they query the database through DataRequest, return fixed lists,
 * or return a DataTable unconverted. Nothing is kept between calls apart from the two flags, so
 * every property read rebuilds its result.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using FenleRa.Models;
using FenleRa.Utils;
using Core.Proxy;
namespace FenleRa.Data
{
    /// <summary>
    /// Holds only the two flags below. Each property read looks up its data again and builds a new
    /// list, except for the getters that return a table or list from DataCache as it stands.
    /// </summary>
    public class DynamicDataProvider
    {
        /// <summary>
        /// Leaves Cache and Optional false, so getters call the DataCache Load methods and add no
        /// "none" entry. Site builds its inner Organization list through this constructor.
        /// </summary>
        public DynamicDataProvider() { }
        /// <summary>
        /// Sets only Optional. Cache keeps its default of false, so an instance made this way still
        /// loads through the Load methods.
        /// </summary>
        public DynamicDataProvider(bool option)
        { this.Optional = option; }

        /// <summary>
        /// When true, getters try the already cached DataCache property first and use the Load
        /// method only if it returns null. TrackingConfig, OrderTracksList, Action and BankAccount
        /// do not read this flag.
        /// </summary>
        public bool Cache { get; set; }
        /// <summary>
        /// When true, most getters put a blank entry named by "Lang.None" at index 0 so a list can
        /// show "no selection". Action, OrderTracksList and ConnectedTrackNetwrok ignore it, and
        /// TrackingConfig and OrderTracks add such an entry whether it is set or not.
        /// </summary>
        public bool Optional { get; set; }

        /// <summary>
        ///  物流公司
        /// </summary>
        public List<ExpressModel> ExpressModel
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.ExpressModel; }
                // The Load fallback covers both Cache being false and the cached property
                // returning null.
                if (table == null)
                {
                    table = DataCache.LoadExpressModel();
                }
                // The array is sized to the row count, so an empty table gives an empty list, or a
                // list holding only the "none" entry when Optional is set.
                var items = new ExpressModel[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Columns are read by name, so a table without ID, CODE, NAME or STATUS fails
                    // on this line. Id and Status are nullable ints, so Converter.Convert gets
                    // nullable target types here.
                    items[i] = new ExpressModel {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Code = Converter.Convert<string>(table.Rows[i]["CODE"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        Status = Converter.Convert<int?>(table.Rows[i]["STATUS"]),
                    };
                }
                var model = items.ToList<ExpressModel>();

                // Inserting at 0 moves every loaded item up by one. With 3 rows and Optional set,
                // the list has 4 entries and the first row sits at index 1. Callers that map a
                // selected index back to a row must allow for that shift.
                if (this.Optional) { model.Insert(0, new ExpressModel { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public DataTable Role
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Role; }
                // When Optional is false, no copy is made and the caller gets back the DataTable
                // exactly as DataCache returned it.
                if (table == null) { table = DataCache.LoadRole(); }
                // The blank row gets only NAME, so all other columns of index 0 are DBNull. Code
                // reading the selected role must handle DBNull there. It goes into a copy, so the
                // cached table stays as loaded.
                if (this.Optional)
                {
                    table = table.Copy();
                    var row = table.NewRow();
                    row["NAME"] = Language.Get("Lang.None");
                    table.Rows.InsertAt(row, 0);
                }
                return table;
            }
        }

        /// <summary>
        ///  机构
        /// </summary>
        public List<Organization> Organization
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Organization; }
                if (table == null)
                {
                    table = DataCache.LoadOrganization();
                }
                // TYPE is converted to a non-nullable short, and Site filters on that value.
                // CreateDate and ModifyDate are read as non-nullable DateTime.
                var items = new Organization[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new Organization {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        Alias = Converter.Convert<string>(table.Rows[i]["ALIAS"]),
                        Type = Converter.Convert<short>(table.Rows[i]["TYPE"]),
                        Address = Converter.Convert<string>(table.Rows[i]["ADDRESS"]),
                        Contact = Converter.Convert<string>(table.Rows[i]["CONTACT"]),
                        Phone = Converter.Convert<string>(table.Rows[i]["PHONE"]),
                        CreateUser = Converter.Convert<string>(table.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(table.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(table.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(table.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(table.Rows[i]["MEMO"]),
                    };
                }
                var model = items.ToList<Organization>();

                // The inserted Organization sets only Name, so its Type keeps the short default
                // and it carries no Id.
                if (this.Optional) { model.Insert(0, new Organization { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        ///  站点
        /// </summary>
        public List<Organization> Site
        {
            get
            {
                // A fresh provider with default flags is used, so this path always calls
                // DataCache.LoadOrganization whatever this instance's Cache says. Because the
                // inner Optional is false, the inner list gets no "none" entry, and the filter
                // sees only real rows. Only items whose Type equals 3 are kept.
                var model = (from item in new DynamicDataProvider().Organization
                             where item.Type == 3
                             select item).ToList();

                // Only this outer instance's Optional adds the blank entry, so the list holds at
                // most one. With 5 organizations of which 2 have Type 3, the result has 2 items,
                // or 3 with Optional set.
                if (this.Optional) { model.Insert(0, new Organization { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        ///  服务商
        /// </summary>
        public List<ServiceProvider> ServiceProvider
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.ServiceProvider; }
                if (table == null)
                {
                    table = DataCache.LoadServiceProvider();
                }
                // Same load-and-convert pattern as ExpressModel. Status here is a nullable short,
                // while Organization uses a non-nullable short.
                var items = new ServiceProvider[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new ServiceProvider {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        Address = Converter.Convert<string>(table.Rows[i]["ADDRESS"]),
                        Contact = Converter.Convert<string>(table.Rows[i]["CONTACT"]),
                        Phone = Converter.Convert<string>(table.Rows[i]["PHONE"]),
                        Account = Converter.Convert<string>(table.Rows[i]["ACCOUNT"]),
                        Status = Converter.Convert<short?>(table.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(table.Rows[i]["MEMO"]),
                    };
                }
                var model = items.ToList<ServiceProvider>();

                if (this.Optional) { model.Insert(0, new ServiceProvider { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// 补货类别
        /// </summary>
        public List<ReplenishmentType> ReplenishmentType
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.ReplenishmentType; }
                if (table == null) { table = DataCache.LoadReplenishmentType(); }
                var items = new ReplenishmentType[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Only the TYPE column is read, so each entry carries just that string.
                    items[i] = new ReplenishmentType {
                        Type = Converter.Convert<string>(table.Rows[i]["TYPE"]),
                    };
                }
                var model = items.ToList();
                // ReplenishmentType has no Name here, so the "none" text goes into Type, the same
                // field the loaded rows fill.
                if (this.Optional) { model.Insert(0, new ReplenishmentType { Type = Language.Get("Lang.None") }); }
                return model;
            }
        }


        /// <summary>
        /// 服务类型
        /// </summary>
        public List<ServiceType> ServiceType
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.ServiceType; }
                if (table == null) { table = DataCache.LoadServiceType(); }
                var items = new ServiceType[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Reads nine columns. ModifyDate is read as a string while CreateDate is read
                    // as a DateTime. API_CODE is carried through as ApiCode.
                    items[i] = new ServiceType {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        CreateUser = Converter.Convert<string>(table.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(table.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<string>(table.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(table.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(table.Rows[i]["MEMO"]),
                        ApiCode = Converter.Convert<string>(table.Rows[i]["API_CODE"]),
                    };
                }
                var model = items.ToList();
                if (this.Optional) { model.Insert(0, new ServiceType { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        ///  分拣规则
        /// </summary>
        public List<SortingRule> SortingRule
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.SortingRule; }
                if (table == null) { table = DataCache.LoadSortingRule(); }
                var items = new SortingRule[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // RULE and DESCRIPTION are copied as strings, with no parsing of the rule text
                    // here.
                    items[i] = new SortingRule {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        Description = Converter.Convert<string>(table.Rows[i]["DESCRIPTION"]),
                        Rule = Converter.Convert<string>(table.Rows[i]["RULE"]),
                        CreateUser = Converter.Convert<string>(table.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(table.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(table.Rows[i]["MODIFY_DATE"]),
                    };
                }
                var model = items.ToList();
                if (this.Optional) { model.Insert(0, new SortingRule { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// 价格表（客戶运费）
        /// </summary>
        public List<Models.Price> Price
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Price; }
                if (table == null) { table = DataCache.LoadPrice(); }
                var items = new Models.Price[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Fee and discount columns are nullable decimals, so empty cells can map to
                    // null instead of zero, depending on Converter.
                    items[i] = new Models.Price {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        CustomsFee = Converter.Convert<decimal?>(table.Rows[i]["CUSTOMS_FEE"]),
                        FuelFee = Converter.Convert<decimal?>(table.Rows[i]["FUEL_FEE"]),
                        Discount = Converter.Convert<decimal?>(table.Rows[i]["DISCOUNT"]),
                        CreateUser = Converter.Convert<string>(table.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(table.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(table.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(table.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(table.Rows[i]["MEMO"]),
                    };
                }
                var model = items.ToList();
                if (this.Optional) { model.Insert(0, new Models.Price { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// 价格表(供应商成本)
        /// </summary>
        public List<Models.Price> SupplierCost
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.SupplierCost; }
                if (table == null) { table = DataCache.LoadSupplierCost(); }
                // Builds the same Models.Price type from the same columns as Price. Only the
                // source differs: DataCache.SupplierCost or LoadSupplierCost.
                var items = new Models.Price[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new Models.Price {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        CustomsFee = Converter.Convert<decimal?>(table.Rows[i]["CUSTOMS_FEE"]),
                        FuelFee = Converter.Convert<decimal?>(table.Rows[i]["FUEL_FEE"]),
                        Discount = Converter.Convert<decimal?>(table.Rows[i]["DISCOUNT"]),
                        CreateUser = Converter.Convert<string>(table.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(table.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(table.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(table.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(table.Rows[i]["MEMO"]),
                    };
                }
                var model = items.ToList();
                if (this.Optional) { model.Insert(0, new Models.Price { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public List<Currency> Currency
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Currency; }
                if (table == null) { table = DataCache.LoadCurrency(); }
                var items = new Currency[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Only NAME and EXCHANGE_RATE are read. The rate is a nullable decimal.
                    items[i] = new Currency {
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        ExchangeRate = Converter.Convert<decimal?>(table.Rows[i]["EXCHANGE_RATE"]),
                    };
                }
                var model = items.ToList();
                if (this.Optional) { model.Insert(0, new Currency { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// Builds key/value entries from configuration rows, keeping only keys that have a
        /// localized label.
        /// </summary>
        public List<KeyValueEntry> Schedule
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Schedule; }
                if (table == null) { table = DataCache.LoadSchedule(); }
                // A growing list is used instead of a sized array, because rows may be skipped
                // below.
                var list = new List<KeyValueEntry>();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    var key = Converter.Convert<string>(table.Rows[i]["KEY"]);
                    var value = Converter.Convert<string>(table.Rows[i]["VALUE"]);
                    // The label key is built from the row's KEY. A row with KEY "A" looks up
                    // "Lang.Enum.Config.A".
                    var text = Language.Get("Lang.Enum.Config." + key);
                    // Rows whose label comes back null or empty are dropped. The result can
                    // therefore be shorter than the table: 4 rows with 1 unlabeled key give 3
                    // entries.
                    if (string.IsNullOrEmpty(text)) { continue; }
                    list.Add(new KeyValueEntry { Key = key, Value = value, Name = text });
                }
                if (this.Optional)
                {
                    // The blank entry has no Key or Value, only the "none" Name.
                    list.Insert(0, new KeyValueEntry { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        public List<User> User
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.User; }
                if (table == null)
                {
                    table = DataCache.LoadUser();
                }
                // User Id is read as a string, not an int like most other models here.
                var items = new User[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new User {
                        Id = Converter.Convert<string>(table.Rows[i]["ID"]),
                        Account = Converter.Convert<string>(table.Rows[i]["ACCOUNT"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                    };
                }
                var model = items.ToList<User>();

                // Id is set to null explicitly for the blank entry, so a caller can tell it apart
                // from real users by its Id.
                if (this.Optional) { model.Insert(0, new User { Id = null, Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        public List<Customer> Client
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Client; }
                if (table == null)
                {
                    table = DataCache.LoadClient();
                }

                // Rows are mapped to Customer objects. Only six columns are read, including
                // CREATE_DATE as a non-nullable DateTime.
                var items = new Customer[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new Customer {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        Email = Converter.Convert<string>(table.Rows[i]["EMAIL"]),
                        MobilePhone = Converter.Convert<string>(table.Rows[i]["MOBILE_PHONE"]),
                        ManagerName = Converter.Convert<string>(table.Rows[i]["MANAGER_NAME"]),
                        CreateDate = Converter.Convert<DateTime>(table.Rows[i]["CREATE_DATE"]),
                    };
                }
                var model = items.ToList<Customer>();
                if (this.Optional) { model.Insert(0, new Customer { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        public List<ServiceProviderConnectionMessage> ConnectedServiceProvider
        {
            get
            {
                // This getter returns the list object from DataCache directly (a copy of it when
                // the "none" entry is added) rather than converting from a table.
                List<ServiceProviderConnectionMessage> model = null;
                if (this.Cache) { model = DataCache.ConnectedServiceProvider; }
                if (model == null)
                {
                    model = DataCache.LoadConnectedServiceProvider();
                }
                if (this.Optional)
                {
                    model = model.ToList();
                    model.Insert(0, new ServiceProviderConnectionMessage { Name = Language.Get("Lang.None") });
                }
                return model;
            }
        }

        /// <summary>
        /// Returns the DataTable from DataCache unchanged. There is no conversion, no copy and no
        /// "none" row, whatever Optional says.
        /// </summary>
        public DataTable ConnectedTrackNetwrok
        {
            get
            {
                DataTable model = null;
                if (this.Cache) { model = DataCache.ConnectedTrackNetwrok; }
                if (model == null)
                {
                    model = DataCache.LoadConnectedTrackNetwrok();
                }
                return model;
            }
        }

        public List<StringEntry> ExpressModelGroup
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.ExpressModelGroup; }
                if (table == null)
                {
                    table = DataCache.LoadExpressModelGroup();
                }
                // Each group row gives a StringEntry with only Name set, so Value stays unset for
                // loaded entries and for the blank entry alike.
                var items = new StringEntry[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    items[i] = new StringEntry {
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                    };
                }
                var model = items.ToList<StringEntry>();
                if (this.Optional) { model.Insert(0, new StringEntry { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        public List<Destination> Destination
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.Destination; }
                if (table == null)
                {
                    table = DataCache.LoadDestination();
                }
                var items = new Destination[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // POSTCODE_EXPRESSION and PHONE_EXPRESSION are carried through as strings,
                    // with no checking or compiling here.
                    items[i] = new Destination {
                        Id = Converter.Convert<int?>(table.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(table.Rows[i]["NAME"]),
                        PostcodeExpression = Converter.Convert<string>(table.Rows[i]["POSTCODE_EXPRESSION"]),
                        PhoneExpression = Converter.Convert<string>(table.Rows[i]["PHONE_EXPRESSION"]),
                        Code = Converter.Convert<string>(table.Rows[i]["CODE"]),
                        Alias = Converter.Convert<string>(table.Rows[i]["ALIAS"]),
                    };
                }
                var model = items.ToList<Destination>();

                if (this.Optional) { model.Insert(0, new Destination { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

        /// <summary>
        /// Reads tracking configuration straight from the database on every call, bypassing
        /// DataCache and the Cache flag.
        /// </summary>
        public List<StringEntry> TrackingConfig
        {
            get
            {
                var sql = "select t.code,t.name from T_TRACKING_CONFIG t";
                var table = DataRequest.Query(sql);
                // The array is one slot longer than the row count, to leave index 0 for the blank
                // entry.
                var model = new StringEntry[table.Rows.Count + 1];
                // The blank entry is added whether Optional is set or not. Its Value is an empty
                // string, not null.
                model[0] = (new StringEntry { Value = "", Name = Language.Get("Lang.None") });
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    var value = Converter.Convert<string>(table.Rows[i]["CODE"]);
                    var text = Converter.Convert<string>(table.Rows[i]["NAME"]);
                    // Each row moves up by one slot. With 2 rows, the array has 3 entries: blank,
                    // row 0 and row 1.
                    model[i + 1] = (new StringEntry { Value = value, Name = text });
                }
                return model.ToList<StringEntry>();
            }
        }

        /// <summary>
        /// A fixed list of six action codes, each paired with localized text. No data is loaded,
        /// and neither Cache nor Optional affects it.
        /// </summary>
        public List<StringEntry> Action
        {
            get
            {
                var list = new List<StringEntry>();
                list.Add(new StringEntry("INBOUND", Language.Get("Lang.CheckIn")));
                list.Add(new StringEntry("OUTBOUND", Language.Get("Lang.CheckOut")));
                list.Add(new StringEntry("SEND", Language.Get("Lang.SiteSending")));
                list.Add(new StringEntry("RECEIVE", Language.Get("Lang.SiteReceiving")));
                list.Add(new StringEntry("INTERCEPT", Language.Get("Lang.OrderIntercept")));
                list.Add(new StringEntry("UNPAID", Language.Get("Lang.Arrears")));
                return list;
            }
        }

        /// <summary>
        /// Returns a table, not a model list. The Cache flag is honored, but Optional is not read.
        /// </summary>
        public DataTable OrderTracks
        {
            get
            {
                DataTable table = null;
                if (this.Cache) { table = DataCache.OrderTrack; }
                if (table == null)
                {
                    table = DataCache.LoadOrderTrack();
                }
                // A blank row is always inserted at index 0 of a copy with only NAME filled,
                // whether or not Optional is set. Every other column of that row is DBNull.
                table = table.Copy();
                var row = table.NewRow();
                row["NAME"] = Language.Get("Lang.None");
                table.Rows.InsertAt(row, 0);
                return table;
            }
        }

        public List<Models.OrderTrack> OrderTracksList
        {
            get
            {
                // The "1 = 1" condition matches every row, and ordering by create_date desc puts
                // the newest configuration first.
                var sql = @"  select t.id, t.code, t.name, t.alias, t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1
                                 order by t.create_date desc";
                // Like TrackingConfig, this queries through DataRequest each time and ignores
                // Cache.
                var table = DataRequest.Query(sql);

                var items = new Models.OrderTrack[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Values go to the OrderTrack constructor by position, in the order id, code,
                    // name, alias, tracking status. Reordering the arguments silently swaps
                    // fields.
                    items[i] = new Models.OrderTrack(Converter.Convert<int?>(table.Rows[i]["ID"]), Converter.Convert<string>(table.Rows[i]["CODE"]), Converter.Convert<string>(table.Rows[i]["NAME"]), Converter.Convert<string>(table.Rows[i]["ALIAS"]), Converter.Convert<int?>(table.Rows[i]["TRACKING_STATUS"]));
                }
                // No blank entry is added here, even when Optional is set.
                var model = items.ToList<Models.OrderTrack>();

                return model;
            }
        }

        public List<StringEntry> BankAccount
        {
            get
            {
                // Seven entries, with both Value and Name taken from numbered language keys 1 to
                // 7, so the account data comes from the language resources, not the database.
                var model = new[] {
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.1"),
                        Name = Language.Get("Lang.BankAccountName.1")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.2"),
                        Name = Language.Get("Lang.BankAccountName.2")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.3"),
                        Name = Language.Get("Lang.BankAccountName.3")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.4"),
                        Name = Language.Get("Lang.BankAccountName.4")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.5"),
                        Name = Language.Get("Lang.BankAccountName.5")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.6"),
                        Name = Language.Get("Lang.BankAccountName.6")
                    },
                    new StringEntry {
                        Value = Language.Get("Lang.BankAccount.7"),
                        Name = Language.Get("Lang.BankAccountName.7")
                    },
                }.ToList();
                // With Optional set, the list grows to eight entries and account 1 moves to index
                // 1.
                if (this.Optional) { model.Insert(0, new StringEntry { Name = Language.Get("Lang.None") }); }
                return model;
            }
        }

    }
}
