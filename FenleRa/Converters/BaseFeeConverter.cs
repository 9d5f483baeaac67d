/*
 * Turns a fee description that carries ${...} placeholders into display text for a WPF binding.
 * Convert checks a fixed list of placeholders in turn. Each occurrence it finds is swapped for the
 * string Language.Get returns for the matching Lang key. Any value other than null or DBNull is
 * first turned into text with ToString, so the result is always a string or null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.Converters
{
    public class BaseFeeConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and DBNull.Value give null, so an empty database column shows nothing rather
            // than the text of DBNull.
            if (value != null && value != DBNull.Value)
            {
                // Replacements run one after another on the string left by the step before, so
                // text inserted by a lookup is also searched by the later checks. Example:
                // "${FirstWeight} 5${KG}" becomes the first-weight text, then " 5", then the
                // kilogram text.
                if (value.ToString().Contains("${FirstWeight}"))
                {
                    value = value.ToString().Replace("${FirstWeight}", Language.Get("Lang.FirstWeight"));
                }
                if (value.ToString().Contains("${AddWeight}"))
                {
                    value = value.ToString().Replace("${AddWeight}", Language.Get("Lang.AddWeight"));
                }
                if (value.ToString().Contains("${CurrencyUnit}"))
                {
                    value = value.ToString().Replace("${CurrencyUnit}", Language.Get("Lang.CurrencyUnit"));
                }
                // The braces are part of the match, so ${G} never touches the G inside ${KG}.
                if (value.ToString().Contains("${G}"))
                {
                    value = value.ToString().Replace("${G}", Language.Get("Lang.G"));
                }
                if (value.ToString().Contains("${KG}"))
                {
                    value = value.ToString().Replace("${KG}", Language.Get("Lang.KG"));
                }
                if (value.ToString().Contains("${Algorithm1}"))
                {
                    value = value.ToString().Replace("${Algorithm1}", Language.Get("Lang.Algorithm1"));
                }
                if (value.ToString().Contains("${Algorithm2}"))
                {
                    value = value.ToString().Replace("${Algorithm2}", Language.Get("Lang.Algorithm2"));
                }
                if (value.ToString().Contains("${Algorithm3}"))
                {
                    value = value.ToString().Replace("${Algorithm3}", Language.Get("Lang.Algorithm3"));
                }
                if (value.ToString().Contains("${Algorithm4}"))
                {
                    value = value.ToString().Replace("${Algorithm4}", Language.Get("Lang.Algorithm4"));
                }
                if (value.ToString().Contains("${Discount}"))
                {
                    value = value.ToString().Replace("${Discount}", Language.Get("Lang.Discount"));
                }
                // This placeholder's key differs from its name: ${ExtraFee} takes the text stored
                // under Lang.AdditionalPrice.
                if (value.ToString().Contains("${ExtraFee}"))
                {
                    value = value.ToString().Replace("${ExtraFee}", Language.Get("Lang.AdditionalPrice"));
                }
                if (value.ToString().Contains("${FuelFee}"))
                {
                    value = value.ToString().Replace("${FuelFee}", Language.Get("Lang.FuelFee"));
                }
                if (value.ToString().Contains("${CustomsFee}"))
                {
                    value = value.ToString().Replace("${CustomsFee}", Language.Get("Lang.CustomsFee"));
                }
                if (value.ToString().Contains("${PickFee}"))
                {
                    value = value.ToString().Replace("${PickFee}", Language.Get("Lang.PickFee"));
                }
                if (value.ToString().Contains("${ShipFee}"))
                {
                    value = value.ToString().Replace("${ShipFee}", Language.Get("Lang.ShipFee"));
                }
                if (value.ToString().Contains("${PackFee}"))
                {
                    value = value.ToString().Replace("${PackFee}", Language.Get("Lang.PackFee"));
                }
                if (value.ToString().Contains("${CheckFee}"))
                {
                    value = value.ToString().Replace("${CheckFee}", Language.Get("Lang.CheckFee"));
                }
                if (value.ToString().Contains("${OtherFee}"))
                {
                    value = value.ToString().Replace("${OtherFee}", Language.Get("Lang.OtherFee"));
                }
                // A value with none of the placeholders comes back as its plain ToString text; the
                // number 12 gives "12".
                return value.ToString();
            }
            else
                return null;
        }

        /// <summary>
        /// Always throws, so a binding that writes back through this converter fails; it only works
        /// for display.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new Exception();
        }
    }
}
