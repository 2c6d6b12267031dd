using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Globalization;

using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using System.Collections;
using System.Reflection;

namespace UnitDiscovery.Utility
{
    public static class Var
    {
        /// <summary>
        /// Returns the largest selected value that passes condition, or default(U) when items is
        /// empty or nothing passes.
        /// </summary>
        public static U Max<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition)
            where U : IComparable<U>
        {
            U result = default(U);
            U current = default(U);

            if (selector == null || condition == null)
            {
                throw new ArgumentException("selector and condition may not be null.");
            }

            int i = 0;

            // items is enumerated once. A null items throws NullReferenceException here, after the
            // selector and condition checks.
            foreach (T item in items)
            {
                if (i == 0)
                {
                    current = selector(item);
                    // The first passing item seeds result; items before it that fail are skipped.
                    if (condition(current))
                    {
                        result = current;
                        i++;
                    }
                }
                else
                {
                    current = selector(item);
                    // Later items need both to pass the condition and to compare strictly greater,
                    // so on ties the earliest passing value is kept.
                    if (condition(current) && current.CompareTo(result) > 0)
                    {
                        result = current;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of Max: returns the smallest selected value that passes condition, or default(U)
        /// when items is empty.
        /// </summary>
        public static U Min<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition)
            where U : IComparable<U>
        {
            U result = default(U);
            U current = default(U);

            if (selector == null || condition == null)
            {
                throw new ArgumentException("selector and condition may not be null.");
            }

            int i = 0;

            foreach (T item in items)
            {
                if (i == 0)
                {
                    current = selector(item);
                    // The first passing item seeds result; items before it that fail are skipped.
                    if (condition(current))
                    {
                        result = current;
                        i++;
                    }
                }
                else
                {
                    current = selector(item);
                    // Needs a strictly smaller value, so on ties the earliest passing value is
                    // kept.
                    if (condition(current) && current.CompareTo(result) < 0)
                    {
                        result = current;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a hex formated string to a byte array.
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] HextoByte(string hex)
        {
            // Each byte needs two hex digits. An odd length returns null rather than throwing, so
            // callers must check for null.
            if ((hex.Length % 2) != 0)
            {
                return null;
            }

            byte[] Ret = new byte[(hex.Length / 2)];

            int x = 0;
            int i = 0;

            while (x < hex.Length)
            {
                // The post-increment here plus the one below advance x by two per byte. For
                // example, "0A1F" gives { 0x0A, 0x1F }. A non-hex pair throws FormatException from
                // Convert.ToByte.
                Ret[i] = System.Convert.ToByte(hex.Substring(x++, 2), 16);

                x++;
                i++;

            }

            return Ret;
        }

        /// <summary>
        /// Evaluate a value of to find the value of enum T. This will attempt to convert
        /// the value to the desired type.  If a failure occurs, the value given or default type value is returned.
        /// </summary>
        /// <typeparam name="T">Enumeration type that you would like to evaluate.</typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Eval<T>(object n) where T : struct, IConvertible
        {
            // Failures fall back to default(T), which for an enum is the member with value 0,
            // whether or not one is declared.
            return Eval<T>(n, default(T));
        }

        /// <summary>
        /// Evaluate a value of to find the value of enum T. This will attempt to convert
        /// the value to the desired type.  If a failure occurs, the value given or default type value is returned.
        /// </summary>
        /// <typeparam name="T">Enumeration type that you would like to evaluate.</typeparam>
        /// <param name="n"></param>
        /// <param name="errValue">The value to return if there is an error evalutating the value</param>
        /// <returns></returns>
        public static T Eval<T>(object n, T errValue) where T : struct, IConvertible
        {
            // errValue is returned for null input and for any conversion failure, because all
            // exceptions below are swallowed.
            T ret = errValue;
            if (n != null)
            {
                try
                {
                    // A boxed int only unboxes directly to an enum whose underlying type is int.
                    // Any other underlying type throws InvalidCastException, which is caught and
                    // gives errValue. The int is not checked against the declared members.
                    if (n is int)
                    {
                        ret = (T)n;
                    }
                    else
                    {
                        string val = null;

                        if (n is System.Xml.XmlNode)
                        {
                            System.Xml.XmlNode node = (System.Xml.XmlNode)n;
                            // Attributes are read by Value and other nodes by InnerText, so an
                            // element's text includes all of its descendant text.
                            val = (node is System.Xml.XmlAttribute) ? ((System.Xml.XmlAttribute)node).Value : node.InnerText;
                        }
                        else if (n is string)
                            val = (string) n;
                        else
                            val = n.ToString();

                        // Enum.Parse takes member names or numeric strings and is case-sensitive.
                        // Unknown names throw and fall back to errValue.
                        ret = (T)Enum.Parse(typeof(T), val);
                    }
                }
                catch (Exception)
                { }
            }

            return ret;
        }

        /// <summary>
        /// Converts a value to a value type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n) where T : struct
        {
            // The string cast picks the formatString overload, because a bare null would be
            // ambiguous with the errValue overloads.
            return Nval<T>(n, (string)null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, string formatString) where T : struct
        {
            return Nval<T>(n, formatString, null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, formatString, format, null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, string formatString, IFormatProvider format, object styles) where T : struct
        {
            return Nval<T>(n, default(T), formatString, format, styles);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return Nval<T>(n, errValue, (string)null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, T errValue, string formatString) where T : struct
        {
            return Nval<T>(n, errValue, formatString, null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, errValue, formatString, format, (object)null);
        }

        /// <summary>
        /// Converts a value to a value type based on the format string given.
        /// WARNING: This function should be avoided if possible.  Refactor to use Parse instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="n"></param>
        /// <returns></returns>
        [Obsolete("Please use the Parse method which is much more efficient than this function.")]
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format, object styles) where T : struct
        {
            // T is found by reflection at run time, so a value type without a matching static
            // TryParse or TryParseExact leaves method null, and errValue is returned.
            T ret = errValue;
            if (n != null)
            {
                Type objType = typeof(T);
                try
                {
                    MethodInfo method = null;
                    object[] parm;
                    String useMethod = "TryParse";
                    String s;

                    if (n is string)
                        s = (string)n;
                    else if (n is System.Xml.XmlNode)
                    {
                        System.Xml.XmlNode node = (System.Xml.XmlNode)n;
                        s = (node is System.Xml.XmlAttribute) ? ((System.Xml.XmlAttribute)node).Value : node.InnerText;
                    }
                    else
                        s = n.ToString();

                    //Use a different parse algorithm if certain parameters are given
                    if (string.IsNullOrEmpty(formatString) && format == null && styles == null)
                    {
                        method = objType.GetMethod(useMethod, new Type[] { typeof(String), objType.MakeByRefType() });
                        // ret stands in for the out argument. Invoke writes the parsed value back
                        // into the last array slot.
                        parm = new object[] { s, ret };
                    }
                    else
                    {

                        Type styleType;

                        // DateTime uses DateTimeStyles, TimeSpan TimeSpanStyles and every other type
                        // uses NumberStyles. A caller-supplied styles object must be of the enum type
                        // that T's TryParse overload expects, or GetMethod finds nothing.
                        if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(TimeSpan))
                        {
                            if (styles == null)
                            {
                                styleType = typeof(T) == typeof(DateTime) ? typeof(DateTimeStyles) : typeof(TimeSpanStyles);
                                styles = typeof(T) == typeof(DateTime) ? (object)DateTimeStyles.AllowWhiteSpaces : TimeSpanStyles.None;
                            }
                            else
                                styleType = styles.GetType();

                            if (format == null)
                                format = CultureInfo.InvariantCulture.DateTimeFormat;
                        }
                        else
                        {
                            if (styles == null)
                            {
                                styleType = typeof(NumberStyles);
                                // These styles allow surrounding white space, a trailing sign, a
                                // decimal point and a currency symbol, but not thousands
                                // separators or a leading sign. With the invariant culture, "12.5
                                // " parses as a decimal but "1,200" fails.
                                styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol;
                            }
                            else
                                styleType = styles.GetType();

                            if (format == null)
                                format = CultureInfo.InvariantCulture.NumberFormat;
                        }

                        // A format string switches to TryParseExact, which only some types, such
                        // as DateTime and TimeSpan, declare. For other types method stays null and
                        // errValue is returned.
                        if (formatString != null)
                        {
                            useMethod = "TryParseExact";
                            method = objType.GetMethod(useMethod, new Type[] { typeof(String), typeof(String), typeof(IFormatProvider), styleType, objType.MakeByRefType() });
                            parm = new object[] { s, formatString, format, styles, ret };
                        }
                        else if (typeof(T) == typeof(DateTime))
                        {
                            method = objType.GetMethod(useMethod, new Type[] { typeof(String), typeof(IFormatProvider), styleType, objType.MakeByRefType() });
                            parm = new object[] { s, format, styles, ret };
                        }
                        else
                        {
                            // The numeric TryParse takes its styles before the provider.
                            method = objType.GetMethod(useMethod, new Type[] { typeof(String), styleType, typeof(IFormatProvider), objType.MakeByRefType() });
                            parm = new object[] { s, styles, format, ret };
                        }
                    }

                    if (method != null)
                    {

                        // The out value is always the last parameter, so it is read from the final
                        // slot whichever overload was chosen.
                        if ((bool)method.Invoke(null, parm))
                            ret = (T)(parm[parm.Length - 1]);
                    }


                }
                catch (System.ArgumentException)
                { }
                catch (AmbiguousMatchException)
                {
                    throw new ArgumentException(String.Format("Value type {0} does not implement TryParse to our liking", typeof(T).Name));
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the XmlNode returned by the XmlElement.SelectSingleNode and returns 
        /// it as the node type specified. If the node is null or fails, return the 
        /// default value of T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T IfNull<T>(object obj)
        {
            return IfNull<T>(obj, default(T));
        }

        /// <summary>
        /// Gets the XmlNode returned by the XmlElement.SelectSingleNode and returns 
        /// it as the node type specified. If the node is null or fails, return the 
        /// default value defined in def.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T IfNull<T>(object obj, T def)
        {
            // Only null falls back to def. A non-null object of the wrong type throws
            // InvalidCastException, and a value type cannot be cast to T unless T matches the
            // boxed type.
            if (obj == null)
                return def;

            return (T)obj;
        }

        /// <summary>
        /// Convience function that casts an object without having to specify the type i.e. (MyTypeHere) value.
        /// The second argument you submit is not used because it is needed to infer the type of T. Send null or anything.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T Cast<T>(object obj, T type)
        {
            // The second argument only fixes T by inference. A mismatched obj throws
            // InvalidCastException.
            return (T)obj;
        }

        /// <summary>
        /// Will attempt to parse a string as a Number using the InvariantCulture.  Then it will invoke the <paramref name="valueFn"/>
        /// with an integer value.
        /// </summary>
        /// <remarks>
        /// If <paramref name="isInRangeFn"/> is not null it will be called BEFORE <paramref name="manipulateFn"/> is
        /// called.  If it returns true then if <paramref name="manipulateFn"/> is not null it will be called to manipulate
        /// the value.  If <paramref name="manipulateFn"/> is null then <paramref name="valueFn"/> is called with the parsed
        /// value.
        /// </remarks>
        /// <example>
        /// private void HandleDial(string s)
        /// {
        ///     Var.AssignToIntegerDial(s, 
        ///         v => _demod.Eb_No = v / 10,
        ///         v => v >= 10 && v <= 100
        ///     );
        /// } 
        /// </example>
        /// <param name="s"></param>
        /// <param name="valueFn"></param>
        /// <param name="isInRangeFn"></param>
        /// <param name="manipulateFn"></param>
        /// <returns></returns>
        public static bool AssignToIntegerDial(string s, Action<int> valueFn, Func<decimal, bool> isInRangeFn = null, Func<decimal, decimal> manipulateFn = null)
        {
            bool result = false;
            decimal d;

            // Nothing runs and false is returned when valueFn is null or s is not an
            // invariant-culture number. NumberStyles.Number allows signs, a decimal point and
            // thousands separators.
            if (valueFn != null && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                try
                {
                    // The range check sees the parsed value before manipulateFn is applied. For
                    // example, "55" with range 10 to 100 passes, and valueFn receives 55.
                    if (isInRangeFn == null || isInRangeFn(d))
                    {
                        if (manipulateFn != null)
                            d = manipulateFn(d);

                        // The cast truncates toward zero, so 12.7 becomes 12 and -3.9 becomes -3.
                        // A value beyond the int range throws OverflowException, which is caught
                        // below and gives false.
                        valueFn((int)d);
                        result = true;
                    }
                }
                catch
                {
                    // Exceptions thrown by any of the callbacks are also swallowed and reported
                    // only as false.
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Parse an XmlNode
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <param name="tryParseHandler"></param>
        /// <param name="errValue"></param>
        /// <returns></returns>
        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            // node must not be null, because InnerText is read before parsing.
            return Parse<T>(node.InnerText, tryParseHandler, errValue);
        }

        /// <summary>
        /// Parse an XmlAttribute
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <param name="tryParseHandler"></param>
        /// <param name="errValue"></param>
        /// <returns></returns>
        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse<T>(att.Value, tryParseHandler, errValue);
        }

        /// <summary>
        /// Attempts to convert an object's string representation to a value of T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="o"></param>
        /// <param name="tryParseHandler"></param>
        /// <param name="errValue"></param>
        /// <param name="fnError"></param>
        /// <returns></returns>
        public static T Parse<T>(Object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T res;
            // o must not be null, because ToString is called on it.
            string s = (o is string) ? (string)o : o.ToString();

            // A null handler is treated as a failed parse, so errValue is returned and fnError
            // still runs.
            if (tryParseHandler == null || !tryParseHandler(s, out res))
            {
                res = errValue;
                if (fnError != null)
                    fnError();
            }

            return res;
        }

        public delegate bool TryParseHandler<T>(string input, out T result);

        /// <summary>
        /// Parse a Date/Time XmlNode using the given format.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static DateTime ParseDateTimeFromFormat(XmlNode node, string format, DateTime errValue = default(DateTime))
        {
            // Parsing uses the invariant culture with white space allowed around the value. For
            // example, with format "yyyy-MM-dd", " 2001-02-03 " parses.
            return ParseDateTimeFromFormat(node.InnerText, format, errValue, null,
                CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces);
        }

        /// <summary>
        /// Parse a Date/Time XmlNode using the given format.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(att.Value, format, errValue, null,
                CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces);
        }

        /// <summary>
        /// Attempts to convert an object's string representation to a DateTime value.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="format"></param>
        /// <param name="errValue"></param>
        /// <param name="fnError"></param>
        /// <param name="provider"></param>
        /// <param name="styles"></param>
        /// <returns></returns>
        public static DateTime ParseDateTimeFromFormat(Object o, string format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            if (provider == null)
                provider = CultureInfo.InvariantCulture.DateTimeFormat;

            DateTime res;
            string s = (o is string) ? (string)o : o.ToString();

            // The whole trimmed string must match format exactly. Otherwise errValue is returned
            // and fnError is called.
            if (DateTime.TryParseExact(s, format, provider, styles, out res))
                return res;

            res = errValue;
            if (fnError != null)
                fnError();

            return res;
        }
    }
}
