/*
 * Converts any object to a requested type by trying a fixed series of strategies in the Type-based
 * As, stopping at the first that applies. The order is: direct match, numeric ChangeType, UTF-8
 * byte/string, string formatting, string parsing, element-wise list conversion, TypeConverter,
 * then a JSON round trip. The generic As<T> forwards to that overload, and the private helpers
 * decide which types count as numeric or as lists. Null, DBNull and any exception raised along the
 * way yield the caller's default value.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

public static class ConvertExtensions
{
    #region MyRegion


    /// <summary>
    /// defaultValue is passed boxed, so a failed conversion returns it and the cast back to T
    /// succeeds.
    /// </summary>
    public static T As<T>(this object value, T defaultValue = default, string format = null, IFormatProvider formatProvider = null)
    {

        return (T)value.As(typeof(T), defaultValue, format, formatProvider);
    }



    public static object As(this object value, Type targetType, object defaultValue = null, string format = null, IFormatProvider formatProvider = null)
    {
        if (value == null || value == DBNull.Value)
            return defaultValue;

        // Numeric ChangeType, string formatting and DateTime parsing all use this provider, so
        // results follow the current culture unless one is passed.
        if (formatProvider == null)
            formatProvider = CultureInfo.CurrentCulture;

        try
        {
            // 1. Direkt tipe uyumluysa
            if (targetType.IsInstanceOfType(value))
                return value;

            // 2. Sayısal / primitive dönüşüm
            if (value.IsNumeric() && targetType.IsNumericType())
                return Convert.ChangeType(value, targetType, formatProvider);

            // 3. byte[] <-> string
            if (targetType == typeof(byte[]) && value is string str1)
                return Encoding.UTF8.GetBytes(str1);
            if (targetType == typeof(string) && value is byte[] bytes)
                return Encoding.UTF8.GetString(bytes);

            // 4. string'e çevrilecekse
            if (targetType == typeof(string))
            {
                if (value is string s) return s;
                // format is a composite format, not a bare specifier: 1234.5 with "{0:N2}" under
                // en-US gives "1,234.50", while null falls back to "{0}".
                if (value.IsNumeric())
                    return string.Format(formatProvider, format ?? "{0}", value);
                if (value is DateTime dt)
                    return string.IsNullOrEmpty(format) ? dt.ToString(formatProvider) : dt.ToString(format, formatProvider);
                // fallback: serialize to string (JSON)
                try { return JsonConvert.SerializeObject(value); } catch { return defaultValue; }
            }

            // 5. string -> target dönüşümleri
            if (value is string strVal)
            {
                // Blank strings count as missing, so they return the default instead of failing a
                // parse.
                if (string.IsNullOrWhiteSpace(strVal))
                    return defaultValue;

                if (targetType.IsEnum)
                {
                    // Parsing ignores case, so "red" and "RED" match the same member.
                    try { return Enum.Parse(targetType, strVal, true); }
                    catch { return defaultValue; }
                }
                else if (targetType.IsNumericType())
                {
                    // A malformed number throws here, and the outer catch turns that into the
                    // default.
                    return Convert.ChangeType(strVal, targetType, formatProvider);
                }
                else if (targetType == typeof(DateTime))
                {
                    return string.IsNullOrEmpty(format) ? DateTime.Parse(strVal, formatProvider) : DateTime.ParseExact(strVal, format, formatProvider);
                }
                else if (targetType.IsClass && targetType != typeof(string))
                {
                    // Eğer string JSON ise deserialize etmeye çalış
                    try { return JsonConvert.DeserializeObject(strVal, targetType); }
                    catch { return defaultValue; }
                }
            }

            // 6. Array / List dönüşümleri
            if (targetType.IsArrayOrList())
            {
                if (value is IEnumerable enumerable)
                {
                    // Arrays report their element type directly, while List<T> and IList<T> use
                    // their first generic argument.
                    Type elementType = targetType.GetElementType() ?? targetType.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(elementType));

                    foreach (var item in enumerable)
                    {
                        // Each element is converted recursively through the Type-based As via
                        // reflection, with a null default.
                        object converted = typeof(ConvertExtensions)
                            .GetMethod(nameof(As), new Type[] { typeof(object), typeof(Type), typeof(object), typeof(string), typeof(IFormatProvider) })
                            ?.Invoke(null, new object[] { item, elementType, null, format, formatProvider });
                        list.Add(converted);
                    }

                    // A list target gets the built List<T> itself, while an array target gets its
                    // contents copied into a typed array.
                    return targetType.IsArray ? list.ToArraySafe(elementType) : list;
                }
            }

            // 7. Generic TypeConverter fallback
            if (targetType.IsValueType || targetType == typeof(string))
            {
                string str = value.ToString();
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // The target type's converter parses the value's text form, and formatProvider
                    // is used as the culture only when it is a CultureInfo.
                    var converter = TypeDescriptor.GetConverter(targetType);
                    if (converter.CanConvertFrom(typeof(string)))
                        return converter.ConvertFrom(null, formatProvider as CultureInfo, str);
                }
            }

            // 8. Son çare: Type'e uygun deserialize
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(value), targetType);
        }
        catch
        {
            // Parse, cast and JSON errors from every step above all end here as the default value.
            return defaultValue;
        }
    }

    // ---------------- Helper Extensions ----------------

    private static bool IsNumericType(this Type type)
    {
        // Only the eleven built-in numeric type codes count, so char, bool and Nullable<T> types
        // fall to default.
        switch (System.Type.GetTypeCode(type))
        {
            case TypeCode.SByte:
            case TypeCode.Byte:
            case TypeCode.Int16:
            case TypeCode.UInt16:
            case TypeCode.Int32:
            case TypeCode.UInt32:
            case TypeCode.Int64:
            case TypeCode.UInt64:
            case TypeCode.Single:
            case TypeCode.Double:
            case TypeCode.Decimal:
                return true;
            default:
                return false;
        }
    }

    private static bool IsNumeric(this object value)
    {
        if (value == null) return false;
        return value.GetType().IsNumericType();
    }

    private static bool IsArrayOrList(this Type type)
    {
        // Only arrays and the exact generic List<T> or IList<T> qualify, so a target such as
        // IEnumerable<T> or HashSet<T> skips element-wise conversion.
        return type != null && (type.IsArray || (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) || type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))));
    }


    private static Array ToArraySafe(this IList list, Type elementType)
    {
        // Copying into an array created for elementType gives a typed array, such as int[] rather
        // than object[].
        Array array = Array.CreateInstance(elementType, list.Count);
        list.CopyTo(array, 0);
        return array;
    }

    #endregion

}
