/*
 * Decides from a bill number whether a client bill may be deleted, and returns a bool for a WPF
 * binding. Convert runs one SQL query that joins the bill to its client's remaining credit.
 * Remaining credit is the credit limit less the total of orders not yet on any bill whose status
 * is non-zero, with nulls counted as zero. A zero remaining amount or a past bill date gives true.
 * An empty number, no result, or neither condition gives false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.Converters
{
    public class BillingTimeoutConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //只有账单已发送并且超期才可以删除 status=1
            //账单超过账期时（账单日期小于当前时间)或者余额为0时可以删除账单
            var billNum= Convert.ToString(value);
            // A null value becomes an empty string through Convert.ToString, so no query runs and
            // false comes back.
            if (!string.IsNullOrEmpty(billNum))
            {
                // Single quotes are doubled so the number stays inside the SQL string literal it
                // is placed in; A'1 becomes A''1.
                var safeBillNum = billNum.Replace("'", "''");
                // Clients whose feature equals 'test' in any letter case are left out of the
                // credit join, so their bills get a null remaining amount. Only rows with status 1
                // and exactly this number are returned.
                var sql= $@"
                                            select cb.bill_num, cb.status, cb.bill_date, c.remaining_amount
                                              from t_client_bill cb
                                              left join (select c.id,
                                                                nvl(c.credit_limit, 0) - nvl(ob.total_amount, 0) remaining_amount
                                                           from (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) c
                                                           left join (select sum(o.total_amount) total_amount,
                                                                            o.client_id
                                                                       from t_order o
                                                                      where not exists
                                                                      (select 1
                                                                               from t_client_bill b, t_client_bill_item i
                                                                              where b.id = i.bill_id
                                                                                and i.waybill_num = o.waybill_num
                                                                                and b.status <> 0)
                                                                      group by o.client_id) ob
                                                             on ob.client_id = c. id ) c
                                                on cb.client_id = c.id
                                             where cb.status=1  and cb.bill_num='{safeBillNum}'";
                var data = DataRequest.QueryDictionary(sql, true);
                if (data == null)
                {
                    return false;
                }
                // The dictionary is keyed by the upper-case column names. Only an amount equal to
                // zero counts here; any other balance falls through to the date test.
                var remaining = Converter.Convert<int?>(data["REMAINING_AMOUNT"]);
                if(remaining == 0)
                    return true;
                // DateTime.Today has no time part, so a bill dated earlier today does not pass the
                // test, while one dated yesterday gives true. A null date makes the lifted
                // comparison false.
                DateTime now = DateTime.Today;
                DateTime? date = Converter.Convert<DateTime?>(data["BILL_DATE"]);
                if(now>date)
                    return true;
                return false;
            }
            return false;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
