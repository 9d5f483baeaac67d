/*
 * Shows dates as text in a WPF binding and reads edited text back. Convert accepts either a
 * DateTime or a string of milliseconds counted from 1970-01-01 converted to local time. It formats
 * the date with the binding parameter, or with yyyy-MM-dd HH:mm:ss when the parameter is blank.
 * ConvertBack uses the same choice of format, so text round-trips when both directions share a
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FenleRa.Converters
{
    public class DateTimeConverter : IValueConverter
    {
        private string DefaultFormat = "yyyy-MM-dd HH:mm:ss";

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DBNull.Value && value is DateTime)
            {
                DateTime dt = (DateTime)value;
                // Any time on the first day of year 1, which includes default(DateTime), is
                // treated as no value and shown empty.
                if (dt.Year == 1 && dt.Month == 1 && dt.Day == 1)
                {
                    return null;
                }
                else
                {
                    return dt.ToString(string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string);
                }
            }
            else if (value is string)
            {
                try
                {
                    // Example: "86400000" lands exactly one day after the local 1970 start. Text
                    // that is not a whole number, or a count that moves the date out of range,
                    // ends in the catch and gives null.
                    long ms = long.Parse(value.ToString());
					DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    DateTime dt = start.AddMilliseconds(ms);
                    if (dt.Year == 1 && dt.Month == 1 && dt.Day == 1)
                    {
                        return null;
                    }
                    else
                    {
                        return dt.ToString(string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string);
                    }
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A new DateTimeFormatInfo is culture-independent, so the chosen pattern and
                // invariant defaults apply rather than the user's regional settings.
                DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
                // Text that cannot be read back gives DBNull.Value, so the source is cleared
                // instead of an exception being raised. Text in the binding's format is read by
                // that format, so a day-first date keeps its day and month.
                dateTimeFormatInfo.FullDateTimePattern = string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string;
                DateTime exact;
                if (DateTime.TryParseExact(value as string, dateTimeFormatInfo.FullDateTimePattern, dateTimeFormatInfo, DateTimeStyles.None, out exact))
                {
                    return exact;
                }
                // Fallback for other layouts. A null value here yields DateTime.MinValue, which
                // Convert then shows as empty again.
                return Convert.ToDateTime(value, dateTimeFormatInfo);
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }
    }

}
