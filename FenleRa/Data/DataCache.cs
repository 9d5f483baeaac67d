/*
 * Holds lookup tables for the application in static properties and fills each one by running SQL
 * through DataRequest.Query, or, for two of them, by posting to a backend endpoint through
 * DataRequest.Post. Every loader follows the same sequence. It starts a stopwatch and raises a
 * Start event, then runs the request, stores the result in its property and raises Success. On
 * failure it instead raises Failed with the error text and returns null, and in every case it ends
 * with a Finish event carrying the elapsed milliseconds. Load queues fifteen of these loaders on
 * the thread pool and returns at once, so the properties fill in no set order. A failed loader
 * leaves its property at its earlier value, and callers learn about progress only through
 * LogHandler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using FenleRa.Models;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.Data
{
    /// <summary>
    /// 数据缓存-注：当配置类型发生改变，需要及时进行加载或者释放内存
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// Receives every progress event the loaders raise through Info; while it is null, events
        /// are simply dropped. Because Load runs the loaders on thread-pool threads, the handler
        /// can be called from several threads at once, and the Start, Success, Failed and Finish
        /// events of different loaders interleave.
        /// </summary>
        public static Action<LoadingEvent> LogHandler { get; set; }

        /// <summary>
        /// 快件模板数据
        /// </summary>
        public static DataTable ExpressModel { get; private set; }

        /// <summary>
        /// 角色数据
        /// </summary>
        public static DataTable Role { get; private set; }

        /// <summary>
        /// 组织数据
        /// </summary>
        public static DataTable Organization { get; private set; }

        /// <summary>
        /// 服务提供商数据
        /// </summary>
        public static DataTable ServiceProvider { get; private set; }

        /// <summary>
        /// 服务类型数据
        /// </summary>
        public static DataTable ServiceType { get; private set; }

        /// <summary>
        /// 补款类型
        /// </summary>
        public static DataTable ReplenishmentType { get; private set; }

        /// <summary>
        /// 分拣规则
        /// </summary>
        public static DataTable SortingRule { get; private set; }

        /// <summary>
        /// 价格表
        /// </summary>
        public static DataTable Price { get; private set; }

        /// <summary>
        /// 供应商报价
        /// </summary>
        public static DataTable SupplierCost { get; private set; }

        /// <summary>
        /// 跟踪网络
        /// </summary>
        public static DataTable TrackingNetwork { get; private set; }

        /// <summary>
        /// 币种
        /// </summary>
        public static DataTable Currency { get; private set; }

        /// <summary>
        /// 排程
        /// </summary>
        public static DataTable Schedule { get; private set; }

        /// <summary>
        /// 用户信息
        /// </summary>
        public static DataTable User { get; private set; }

        /// <summary>
        /// 客户信息
        /// </summary>
        public static DataTable Client { get; private set; }

        /// <summary>
        /// 目的地
        /// </summary>
        public static DataTable Destination { get; private set; }

        /// <summary>
        /// 模板分组
        /// </summary>
        public static DataTable ExpressModelGroup { get; private set; }


        /// <summary>
        /// 订单跟踪配置
        /// </summary>
        public static DataTable OrderTrack { get; private set; }

        
        public  List<StringEntry> TrackingConfig { get; private set; }


        /// <summary>
        /// 配置过程中与后台通讯消息集合
        /// </summary>
        public static List<ServiceProviderConnectionMessage> ConnectedServiceProvider { get; private set; }

        /// <summary>
        /// Filled only by LoadConnectedTrackNetwrok, not by a SQL query: a two-column table (Name,
        /// IsSelected) whose first row is a localized placeholder entry.
        /// </summary>
        public static DataTable ConnectedTrackNetwrok { get; private set; }
        /// <summary>
        /// Only queues the loaders and returns; it waits for none of them. A caller reading a
        /// property right after Load may therefore still see null or the previous table until that
        /// loader's Finish event arrives, and the queueing order does not fix the completion order.
        /// LoadSupplierCost, LoadDestination and LoadOrderTrack are not queued here, so
        /// SupplierCost, Destination and OrderTrack must be loaded by calling them directly.
        /// </summary>
        public static void Load() { 

            ThreadPool.QueueUserWorkItem(state => LoadExpressModel());
            ThreadPool.QueueUserWorkItem(state => LoadRole());
            ThreadPool.QueueUserWorkItem(state => LoadOrganization());
            ThreadPool.QueueUserWorkItem(state => LoadServiceProvider());
            ThreadPool.QueueUserWorkItem(state => LoadExpressModelGroup());
            ThreadPool.QueueUserWorkItem(state => LoadReplenishmentType());
            ThreadPool.QueueUserWorkItem(state => LoadServiceType());
            ThreadPool.QueueUserWorkItem(state => LoadSortingRule());
            ThreadPool.QueueUserWorkItem(state => LoadPrice());
            ThreadPool.QueueUserWorkItem(state => LoadCurrency());
            ThreadPool.QueueUserWorkItem(state => LoadSchedule());
            ThreadPool.QueueUserWorkItem(state => LoadUser());
            ThreadPool.QueueUserWorkItem(state => LoadClient());
            ThreadPool.QueueUserWorkItem(state => LoadConnectedServiceProvider());
            ThreadPool.QueueUserWorkItem(state => LoadConnectedTrackNetwrok()); 
            // Runs immediately after the work items are queued, without waiting for any loader to
            // finish.
            Console.WriteLine("主线程结束！");
        }
         
        /// <summary>
        /// Forwards an event to LogHandler, skipping it when no handler is set or the event is
        /// null. Any exception the handler throws is not caught here and propagates into the loader
        /// that raised the event.
        /// </summary>
        private static void Info(LoadingEvent e)
        {
            if (LogHandler != null)
            {
                if (e != null)
                {
                    LogHandler(e);
                }
            }  
        }



        /// <summary>
        /// Loads every express model row, with no status filter, sorted by name in Chinese pinyin
        /// order through Oracle's NLSSORT. The other SQL loaders repeat this exact structure and
        /// differ only in description key, SQL text and target property.
        /// </summary>
        public static DataTable LoadExpressModel()
        {
            #region
            // The stopwatch starts before the label lookup and the Start event, so the Finish
            // duration also includes those steps and the time the Start handler takes.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.ExpressModel");
            var sql = @"
                    select t.id,
                            t.code,
                            t.name,
                            t.service_type_id,
                            t.tracking_network,
                            t.sorting_id,
                            t.price_list_id,
                            t.multiple_pieces,
                            t.volumetric_method,
                            t.volumetric_ratio,
                            t.support_site,
                            t.published,
                            t.position,
                            t.status,
                            t.memo,
                            t.create_user,
                            t.create_date,
                            t.modify_user,
                            t.modify_date
                        from t_express_model t order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            // Raised outside the try block, so if the handler throws here the method exits before
            // the query runs and no Finish event is raised.
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start)); 
                try
                { 
                    // The property is assigned only when Query returns. If Query throws, the
                    // previously cached table stays in place and the catch returns null. Every SQL
                    // loader except LoadExpressModelGroup passes
                    // DataColumnUtils.IsSelectedDefaultFalse as the second argument.
                    ExpressModel = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                    // If LogHandler throws while handling Success, control jumps to the catch. A
                    // Failed event then follows and null is returned, even though the property has
                    // already been replaced.
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                    return ExpressModel;
                }
                catch (Exception e)
                { 
                    // Only the exception message reaches the handler; the exception type and stack
                    // trace are not passed on.
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message)); 
                    return null;
                }
                finally
                {
                    // Runs after both success and failure, so every load that got past the Start
                    // event ends with one Finish event, raised after its Success or Failed event.
                    timer.Stop();
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
                }
            #endregion
        }


        /// <summary>
        /// Loads only roles with status 1, sorted by pinyin name, into Role.
        /// </summary>
        public static DataTable LoadRole(object state=null)
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Role");
            var sql = @"
            select t.id,
                    t.name,
                    t.description,
                    t.permission,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status
                from t_role t where status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                Role = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Role;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        
        }

        /// <summary>
        /// Same pattern as LoadRole over t_organization, keeping only rows with status 1.
        /// </summary>
        public static DataTable LoadOrganization(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Organization");
            var sql = @"
                select t.id,
                        t.name,
                        t.alias,
                        t.type,
                        t.address,
                        t.contact,
                        t.phone,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date,
                        t.status,
                        t.memo
                    from t_organization t
                    where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                Organization = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Organization;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Loads all service providers regardless of status. Its events use the same
        /// Lang.ServiceProvider label as LoadConnectedServiceProvider, so a LogHandler cannot tell
        /// the two loads apart by description alone.
        /// </summary>
        public static DataTable LoadServiceProvider(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            var description = Language.Get("Lang.ServiceProvider");
            var sql = @"
                    select t.id,
                            t.name,
                            t.address,
                            t.contact,
                            t.phone,
                            t.account,
                            t.status,
                            t.memo
                    from t_service_provider t order by nlssort(name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                ServiceProvider = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return ServiceProvider;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        } 
         

         

        /// <summary>
        /// Builds the list from the distinct type values in t_charge rather than from a table of
        /// its own. The result has one column, aliased TYPE, and lists only types that occur in at
        /// least one charge row. If any row has a null type, that null also appears as a row.
        /// </summary>
        public static DataTable LoadReplenishmentType()
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.ReplenishmentType");
            var sql = @"select distinct(type) TYPE FROM t_charge order by nlssort(type,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                ReplenishmentType = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return ReplenishmentType;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Keeps only status 1 rows. Besides the name, each row carries api_code and
        /// service_provider_id.
        /// </summary>
        public static DataTable LoadServiceType(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.ServiceType");
            var sql = @"
                select t.id,
                        t.name,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date,
                        t.status,
                        t.memo,
                        t.api_code,
                        t.service_provider_id
                    from t_service_type t
                    where status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                ServiceType = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return ServiceType;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion

        }

        /// <summary>
        /// Keeps only sorting rules with status 1; the rule column is loaded as stored, and nothing
        /// here parses it.
        /// </summary>
        public static DataTable LoadSortingRule(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            var description = Language.Get("Lang.SortingRule");
            var sql = @"
                select t.id,
                        t.name,
                        t.description,
                        t.rule,
                        t.status,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date
                    from t_sorting_rule t
                    where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')"; 
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                SortingRule = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return SortingRule;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Price and SupplierCost come from the same t_price table with identical columns. The type
        /// = 1 filter selects the rows kept here, and type = 2 those loaded by LoadSupplierCost.
        /// </summary>
        public static DataTable LoadPrice(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.PriceList");
            var sql = @"
            select t.id,
                    t.name,
                    t.customs_fee,
                    t.fuel_fee,
                    t.discount,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status,
                    t.memo
                from t_price t
                where t.status = 1 and t.type=1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                Price = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Price;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }


        /// <summary>
        /// Differs from LoadPrice only in the type = 2 filter and the target property. It reuses
        /// the Lang.PriceList label, so its events carry the same description as LoadPrice's, and
        /// Load does not queue it.
        /// </summary>
        public static DataTable LoadSupplierCost(object state = null)
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.PriceList");
            var sql = @"
            select t.id,
                    t.name,
                    t.customs_fee,
                    t.fuel_fee,
                    t.discount,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status,
                    t.memo
                from t_price t
                where t.status = 1 and t.type=2 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            { 
                SupplierCost = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return SupplierCost;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }
        
        /// <summary>
        /// Each row pairs a currency name with its exchange_rate.
        /// </summary>
        public static DataTable LoadCurrency(object state = null)
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Currency");
            // Orders by the plain name column, not NLSSORT, so these rows follow the session's
            // default sort rather than the pinyin order used by the other loaders.
            var sql = @"select t.name, t.exchange_rate from t_currency t order by t.name";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                Currency = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Currency;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Reads key/value pairs from t_config whose key begins with JOB. followed by anything. In
        /// LIKE the dot is literal and % matches any remaining text, so JOB.A matches but JOBX does
        /// not.
        /// </summary>
        public static DataTable LoadSchedule(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Schedule");
            // There is no ORDER BY, so the rows come back in whatever order the database returns
            // them.
            var sql = @"select t.key,t.value from t_config t where t.key like 'JOB.%'";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                Schedule = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Schedule;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Selects only id, account, name and create_date from t_user, with no status filter, so
        /// users of every status are included.
        /// </summary>
        public static DataTable LoadUser(object state = null)
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.User");
            var sql = @"select
                            u.id,
                            u.account,
                            u.name,
                            u.create_date
                            from t_user u
                            order by nlssort(u.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                User = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return User;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Keeps clients whose status is 2, where the other filtered loaders use 1, and whose name
        /// is not null.
        /// </summary>
        public static DataTable LoadClient(object state = null)
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Client");
            var sql = @"
                    select u.id,
                           u.name,
                           u.pay_account,
                           u.create_date,
                           u.manager_name,
                           u.email,
                           u.mobile_phone,
                           u.source,
                           u.type,
                           u.settlement_mode,
                           u.settler_name,
                           u.qq,
                           u.wechat,
                           u.msn,
                           u.skype,
                           u.telephone,
                           u.fax,
                           u.feature,
                           u.credit_status,
                           u.credit_limit,
                           u.paydays,
                           u.create_user,
                           u.modify_user,
                           u.modify_date,
                           u.status,
                           u.memo,
                           u.print_pick,
                           u.auth_id
                      from t_client u
                     where u.status = 2  and u.name is not null
                     order by nlssort(u.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                Client = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Client;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }




        /// <summary>
        /// Fetches the list by posting an empty body to a backend endpoint instead of running SQL.
        /// A reply whose Status is not exactly success raises Failed with no message and returns
        /// null, leaving ConnectedServiceProvider unchanged. A thrown exception ends the same way,
        /// except that its message is attached.
        /// </summary>
        public static List<ServiceProviderConnectionMessage> LoadConnectedServiceProvider()
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.ServiceProvider");

            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                var result =
                 DataRequest.Post<List<ServiceProviderConnectionMessage>>("/data/config/privder/api", "", 300000, true);
                // String == is ordinal and case-sensitive, so a reply with Status Success or
                // SUCCESS is treated as a failure.
                if (result.Status == "success")
                { 
                    // result.Data is stored without a null check, so a success reply with no data
                    // caches null and still reports Success.
                    ConnectedServiceProvider = result.Data; 
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                    return ConnectedServiceProvider ;
                }
                else
                {
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed));
                    return null;
                }
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Turns the endpoint's plain list into a bindable table: a leading localized placeholder
        /// row followed by one row per returned item, each with IsSelected set to false. For a
        /// reply of three items the table holds four rows, with the placeholder at index 0.
        /// </summary>
        public static DataTable LoadConnectedTrackNetwrok()
        {
            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.TrackingNetwork");
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                // The new table is filled aside and replaces the cached one only when the call
                // succeeds, so a failed call keeps the previous list.
                var table = new DataTable();
                // The rows below set these two columns by name, so renaming either one here means
                // renaming it there too.
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("IsSelected", typeof(bool));
                var result =
                 DataRequest.Post<List<object>>("/data/config/tracking/network", "", 300000, true);
                if (result.Status == "success")
                {
                    // The placeholder row is added before the loop, so it is always at index 0. An
                    // empty reply still yields a one-row table.
                    DataRow row = table.NewRow();
                    row["IsSelected"] = false;
                    row["Name"] = Language.Get("Lang.None");
                    table.Rows.Add(row);

                    for (int i = 0; i < result.Data.Count; i++)
                    { 
                        DataRow dr = table.NewRow(); 
                        dr["IsSelected"] =false; 
                        // Each item is converted with ToString and then passed through
                        // Converter.Convert<string>. A null item throws here, and a null Data list
                        // throws earlier at the Count check. Both cases end in the catch as
                        // Failed, and the previously cached table is kept.
                        dr["Name"] = Converter.Convert<string>( result.Data[i].ToString());
                        table.Rows.Add(dr);
                    }
                    ConnectedTrackNetwrok = table;
                    
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                    return ConnectedTrackNetwrok;
                }
                else
                {
                    Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed));
                    return null;
                }
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

         
        /// <summary>
        /// Derives the groups from the distinct non-null express_model_group values of
        /// t_express_model, aliased name, so a group exists only while at least one express model
        /// uses it. Unlike the other SQL loaders, it passes the literal true as Query's second
        /// argument.
        /// </summary>
        public static DataTable LoadExpressModelGroup()
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Grouping");
            var sql = @" select distinct (t.express_model_group) name
                                         from t_express_model t
                                        where t.express_model_group is not null order by nlssort(t.express_model_group,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                ExpressModelGroup = DataRequest.Query(sql, true);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return ExpressModelGroup;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Loads status 1 rows of t_des into Destination. Load does not queue this method, so
        /// Destination stays null until it is called directly.
        /// </summary>
        public static DataTable LoadDestination()
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.Des");

            // postcode_expression and phone_expression are loaded as stored; nothing in this class
            // evaluates them.
            var sql = @"select t.id,t.name,t.postcode_expression,t.phone_expression,t.code,t.alias from t_des t where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                Destination = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return Destination;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion
        }

        /// <summary>
        /// Like LoadDestination, this method is not queued by Load and fills OrderTrack only when
        /// called directly.
        /// </summary>
        public static DataTable LoadOrderTrack()
        {

            #region
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var description = Language.Get("Lang.OrderTrack");

            // The condition where 1 = 1 is always true, so every t_tracking_config row is
            // returned.
            var sql = @"select t.id, t.code, t.name, t.alias, t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1
                                 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Start));
            try
            {
                OrderTrack = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Success));
                return OrderTrack;
            }
            catch (Exception e)
            {
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Failed, e.Message));
                return null;
            }
            finally
            {
                timer.Stop();
                Info(new LoadingEvent(description, LoadingEvent.LoadingEventType.Finish, timer.ElapsedMilliseconds));
            }
            #endregion

        }


    }
}
