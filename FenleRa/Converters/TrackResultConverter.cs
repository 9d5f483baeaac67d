/*
 * Maps a tracking result word to a status symbol for display, and maps the symbol back to the
 * word. Convert ignores letter case, so "Success" and "SUCCESS" both give ✔. ConvertBack compares
 * symbols exactly and returns lower-case words.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FenleRa.Converters
{
    public class TrackResultConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string t = value.ToString().ToLower();
                if (t.Equals("success"))
                {
                    return "✔";
                }
                else if (t.Equals("notfound"))
                {
                    return "○";
                }
                else if (t.Equals("error"))
                {
                    return "✘";
                }
                else
                {
                    // Unrecognised words give an empty string, not null, so the cell shows blank;
                    // only a null value stays null.
                    return "";
                }
            }
            else
                return value;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string t = value.ToString();
                if (t.Equals("✔"))
                {
                    return "success";
                }
                else if (t.Equals("○"))
                {
                    return "notfound";
                }
                else if (t.Equals("✘"))
                {
                    return "error";
                }
                else
                {
                    // Any text other than the three symbols maps back to an empty string. A round
                    // trip of "Success" ends as "success".
                    return "";
                }
            }
            else
                return value;
        }
    }
}
