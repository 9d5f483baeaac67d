/*
 * Negates a truth value in both directions of a WPF binding. Both methods accept the same input
 * forms: the strings "true" and "false" in any letter case, and 0 or 1 as int or decimal. Each
 * returns the opposite as a bool?.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FenleRa.Converters
{
    public class ReverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? b = null;
            // Null passes through as null. Any value outside the recognised forms, such as 2 or
            // "yes", also gives null rather than false.
            if (value == null)
            {
                return null;
            }
            if (value is string)
            {
                if ((value as string).ToLower().Equals("true"))
                {
                    b = true;
                }
                else if ((value as string).ToLower().Equals("false"))
                {
                    b = false;
                }
            }
            // A boxed int and a boxed decimal each need their own test, since a boxed int does not
            // match the decimal check. Decimal 1.0 equals 1, so it gives false.
            if (value is int)
            {
                if ((value as int?) == 0)
                {
                    b = false;
                }
                else if ((value as int?) == 1)
                {
                    b = true;
                }
            }
            if (value is decimal)
            {
                if ((value as decimal?) == 0)
                {
                    b = false;
                }
                else if ((value as decimal?) == 1)
                {
                    b = true;
                }
            }

            return b == null ? null : new bool?(!b.Value);
        }


        /// <summary>
        /// Repeats Convert's mapping, because negating twice restores the original: the string
        /// "false" coming back from the target is stored as true.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? b = null;
            if (value == null)
            {
                return null;
            }
            if (value is string)
            {
                if ((value as string).ToLower().Equals("true"))
                {
                    b = true;
                }
                else if ((value as string).ToLower().Equals("false"))
                {
                    b = false;
                }
            }
            if (value is int)
            {
                if ((value as int?) == 0)
                {
                    b = false;
                }
                else if ((value as int?) == 1)
                {
                    b = true;
                }
            }
            if (value is decimal)
            {
                if ((value as decimal?) == 0)
                {
                    b = false;
                }
                else if ((value as decimal?) == 1)
                {
                    b = true;
                }
            }

            return b == null ? null : new bool?(!b.Value);
        }
    }
}
