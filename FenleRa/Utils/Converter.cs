/*
 * Converts a loosely typed value, such as a DataRow cell, into a requested type using
 * System.Convert.ChangeType, after two adjustments. Null and DBNull become null for Nullable
 * targets and the type's default for other targets. Before conversion, the strings "True"/"False"
 * are mapped to 1/0 for integer and decimal targets, and "1"/"0" or 1/0 are mapped to true/false
 * for Boolean targets. Convert<T> only passes typeof(T) to the Type overload and casts the result,
 * and IsNullableType picks the branch.
 */
using System;
using System.ComponentModel;

namespace FenleRa.Utils  
{
    public class Converter
    {
        /// <summary>
        /// 通过泛型转换类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T Convert<T>(object value)
        {
            var type = typeof(T);
            dynamic result = Convert(value, type);
            // The boxed result is cast back to T, so for a Nullable T a null result stays null;
            // for example, Convert<int?>(DBNull.Value) returns null.
            return (T)result;
        }
        /// <summary>
        /// 通过类型转换对象的类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object Convert(object value, Type type)
        {
            if (IsNullableType(type))
            {
                if (value == null || value == System.Convert.DBNull)
                {
                    return null;
                }
                // Only the exact strings "True" and "False" are rewritten; "true" or any other
                // string reaches ChangeType unchanged. For example, Convert<int?>("True") returns
                // 1.
                if (type.Equals(typeof(Nullable<Int32>)) || type.Equals(typeof(Nullable<Int16>)) || type.Equals(typeof(Nullable<Int64>)) || type.Equals(typeof(Nullable<decimal>)))
                {
                    if (value.Equals("True"))
                    {
                        value = 1;
                    }
                    else if (value.Equals("False"))
                    {
                        value = 0;
                    }

                }
                else if (type.Equals(typeof(Nullable<Boolean>)))
                {
                    // value.Equals(1) matches only a boxed Int32, so a long or decimal 1 is left
                    // for ChangeType.
                    if (value.Equals("1") || value.Equals(1))
                    {
                        value = true;
                    }
                    else if (value.Equals("0") || value.Equals(0))
                    {
                        value = false;
                    }
                }
                // ChangeType cannot target a Nullable type itself, so the underlying type is used:
                // an int? target converts to int, and the boxed int then unboxes as int?.
                NullableConverter newType = new NullableConverter(type);
                return System.Convert.ChangeType(value, newType.UnderlyingType);
            }
            else
            {
                if (value == null || value == System.Convert.DBNull)
                {
                    // For value types an empty value gives the type's default, e.g. 0.
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                if (type.Equals(typeof(Int32)) || type.Equals(typeof(Int16)) || type.Equals(typeof(Int64)) || type.Equals(typeof(decimal)))
                {
                    if (value.Equals("True"))
                    {
                        value = 1;
                    }
                    else if (value.Equals("False"))
                    {
                        value = 0;
                    }

                }
                else if (type.Equals(typeof(Boolean)))
                {
                    if (value.Equals("1") || value.Equals(1))
                    {
                        value = true;
                    }
                    else if (value.Equals("0") || value.Equals(0))
                    {
                        value = false;
                    }
                }
                return System.Convert.ChangeType(value, type);
            }
        }
        /// <summary>
        /// 是否为可空类当时
        /// </summary>
        /// <param name="theType"></param>
        /// <returns></returns>
        private static bool IsNullableType(Type theType)
        {
            // True only for a closed Nullable<X> such as int?; a plain int or a reference type
            // gives false.
            return (theType.IsGenericType && theType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)));

        }
    }
}
