/*
 * Static helpers that turn loosely typed values, mostly strings and XML nodes or attributes, into
 * typed values. Eval parses enums, Nval finds and calls a type's TryParse or TryParseExact by
 * reflection, and Parse and ParseDateTimeFromFormat wrap a given parser; on failure they return an
 * error value, which defaults to the type's default. The remaining methods trim a time to whole
 * seconds, pick a filtered maximum or minimum, convert hex text to bytes, cast with a null
 * default, and parse text onto an integer setter. Nothing here keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Reflection;

namespace Cal6320WinApp.Utility
{
    public static class Var
    {
        /// <summary>
        /// The time cut to the whole second, as the database keeps a run's time.
        /// </summary>
        public static DateTime ToWholeSecond(DateTime time)
        {
            // Ticks % TicksPerSecond is the sub-second part, with 10,000,000 ticks per second; a
            // time at 5.7 seconds has a remainder of 7,000,000 ticks, and subtracting it leaves
            // 5.0 seconds. AddTicks keeps the Kind of the input.
            return time.AddTicks(-(time.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// Returns the largest selected value that satisfies condition, or default(U) if items is
        /// empty or no value passes; for values 3, 9, -1, 7 with condition v &gt;= 0 the result is
        /// 9. A null items throws when the foreach starts.
        /// </summary>
        public static U Max<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition)
            where U : IComparable<U>
        {
            U max = default(U);
            U nextItem = default(U);

            if (selector == null || condition==null)
                throw new ArgumentException("selector and condition may not be null.");
            
            // count stays 0 until some value passes, which makes the first passing value the seed
            // instead of default(U); otherwise default(U) could win, for example 0 beating a set
            // of only negative values.
            int count = 0;

            foreach (T item in items)
            {
                if (count == 0)
                {
                     nextItem = selector(item);
                     // The first passing item seeds max; items before it that fail are skipped.
                     if (condition(nextItem))
                     {
                         max = nextItem;
                         count++;
                     }
                }
                else
                {
                     nextItem = selector(item);
                     // Later values must pass condition and be strictly greater, so a tie keeps
                     // the earlier value.
                     if (condition(nextItem) && nextItem.CompareTo(max) > 0)
                     {
                         max = nextItem;
                     }
                     count++;
                }

            }

            return max;
        }

        /// <summary>
        /// Mirror of Max: the smallest passing value, or default(U) when none passes; values 3, 9,
        /// -1, 7 with condition v &gt;= 0 give 3.
        /// </summary>
        public static U Min<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition)
            where U : IComparable<U>
        {
            U min = default(U);
            U nextItem = default(U);

            if (selector == null || condition == null)
                throw new ArgumentException("selector and condition may not be null.");

            int count = 0;

            foreach (T item in items)
            {
                if (count == 0)
                {
                    nextItem = selector(item);
                    // The first passing item seeds min; items before it that fail are skipped.
                    if (condition(nextItem))
                    {
                        min = nextItem;
                        count++;
                    }
                }
                else
                {
                    nextItem = selector(item);
                    // Strictly smaller, so an equal later value does not replace min.
                    if (condition(nextItem) && nextItem.CompareTo(min) < 0)
                    {
                        min = nextItem;
                    }
                    count++;
                }

            }

            return min;
        }




        /// <summary>
        /// Reads each pair of hex digits as one byte, so "0aFF" gives the two bytes 10 and 255.
        /// Odd-length text returns null, a pair that is not hex makes Convert.ToByte throw
        /// FormatException, and a null hex throws before the length check.
        /// </summary>
        public static byte[] HextoByte(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                return null;
                
            }

            byte[] HexAsBytes = new byte[hex.Length / 2];

            // index advances by two per byte, once by the index++ inside Substring and once by the
            // loop step, while newIndex advances by one.
            for (int index = 0, newIndex = 0;
                 index < hex.Length;
                 index++, newIndex++)
            {
                HexAsBytes[newIndex] = Convert.ToByte(hex.Substring(index++, 2), 16);
            }

            return HexAsBytes;

        }



        /// <summary>
        /// Parses an enum value and returns default(T) when n cannot be converted.
        /// </summary>
        public static T Eval<T>(object n) where T : struct, IConvertible 
        {
            return Eval<T>(n, new T());
        }

        public static T Eval<T>(object n, T errValue) where T : struct, IConvertible 
        {
            // Any failure below is swallowed and leaves errValue, including an unknown name and a
            // T that is not an enum, because Enum.Parse throws ArgumentException for both.
            T ret = errValue;
            if (n != null)
            {
                try
                {
                    if (n is int)
                    {
                        // Unboxing a boxed int succeeds when T is int or an enum backed by int, so
                        // n = 2 gives the enum value 2 whether or not a member defines it; for
                        // other T it throws InvalidCastException, which is caught.
                        ret = (T)n;
                    }
                    else
                    {
                        string s;
                        if (n is XmlNode)
                        {
                            if (n is XmlAttribute)
                                s = (n as XmlAttribute).Value;
                            else
                                s = (n as XmlNode).InnerText;
                        }
                        else if (n is string)
                        {
                            s = (string)n;
                        }
                        else
                        {
                            s = n.ToString();
                        }
                        // Enum.Parse accepts member names, comma-separated flag names and numeric
                        // text; this overload matches names case-sensitively.
                        ret = ( T)Enum.Parse(typeof(T), s);
                    }
                }
                catch (Exception)
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Has the same shape as the framework TryParse methods, such as int.TryParse, so they can
        /// be passed to Parse directly.
        /// </summary>
        public delegate bool TryParseHandler<T>(string input, out T result);

        public static T Nval<T>(object n) where T : struct
        {
            return Nval<T>(n, (string)null);
        }

        public static T Nval<T>(object n, string formatString) where T : struct
        {
            return Nval<T>(n, formatString, null);
        }

        public static T Nval<T>(object n, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, formatString, format, null);
        }

        /// <summary>
        /// Every overload without errValue uses default(T), so a failed int parse yields 0, which
        /// cannot be told apart from parsing "0".
        /// </summary>
        public static T Nval<T>(object n, string formatString, IFormatProvider format, object styles) where T : struct
        {
            return Nval<T>(n, new T(), formatString, format, styles);
        }

        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return Nval<T>(n, errValue, (string)null);
        }

        /*****************
         * formatString could be something like "hh\\:mm\\:ss" for TimeSpan (its separators escaped)
         * ***************/
        public static T Nval<T>(object n, T errValue, string formatString) where T : struct
        {
            return Nval<T>(n, errValue, formatString, null);
        }

        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, errValue, formatString, format, null);
        }


        /// <summary>
        /// Picks an overload from the extra arguments: with none of them, T.TryParse(string, out
        /// T); with formatString, TryParseExact; otherwise the overload taking culture and styles.
        /// A missing provider or styles is filled in with the invariant culture and default styles
        /// first.
        /// </summary>
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format, object styles ) where T : struct
        {
            T ret = errValue;
            if (n != null)
            {
                Type t = typeof(T);
                try
                {
                    MethodInfo m;
                    object[] objs;
                    string methodName = "TryParse";
                    string text;
                    // XML attributes give their value and other nodes their InnerText; any other
                    // object is parsed from its ToString text.
                    if (n is string)
                        text = (string)n;
                    else if (n is XmlNode)
                    {
                        if (n is XmlAttribute)
                            text = (n as XmlAttribute).Value;
                        else
                            text = (n as XmlNode).InnerText;
                    }
                    else
                        text = n.ToString();

                    Type tstyles;


                    // Supplying any one of formatString, format or styles switches to the
                    // culture-aware overloads, and the others then get defaults below.
                    if (!string.IsNullOrEmpty(formatString) || format != null || styles != null)
                    {
                        if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(TimeSpan))
                        {
                            if (styles == null)
                            {
                                tstyles = typeof(T) == typeof(DateTime) ? typeof(DateTimeStyles) : typeof(TimeSpanStyles);
                                // Without explicit styles DateTime parsing allows surrounding
                                // white space only; TimeSpan takes its default styles.
                                styles = typeof(T) == typeof(DateTime) ? (object)DateTimeStyles.AllowWhiteSpaces : TimeSpanStyles.None;
                            }
                            else
                                tstyles = styles.GetType();
                            // Date and time parsing defaults to the invariant culture's
                            // DateTimeFormat, so names and separators do not follow the machine's
                            // culture.
                            if (format == null)
                            {
                                format = CultureInfo.InvariantCulture.DateTimeFormat;
                            }
                        }
                        else
                        {
                            if (styles == null)
                            {
                                tstyles = typeof(NumberStyles);
                                // With these defaults and an invariant provider, "3.50-" parses as
                                // -3.5 and " 12 " as 12, but thousands separators and a leading
                                // sign are rejected.
                                styles =
                                    NumberStyles.AllowLeadingWhite |
                                    NumberStyles.AllowTrailingWhite |
                                    NumberStyles.AllowTrailingSign |
                                    NumberStyles.AllowDecimalPoint |
                                    NumberStyles.AllowCurrencySymbol;             //I know.. it's a number but getting $number is possible
                            }
                            else
                                tstyles = styles.GetType();
                            if (format == null)
                            {
                                format = CultureInfo.InvariantCulture.NumberFormat;
                            }
                        }
                        if (formatString != null)
                        {
                            methodName = "TryParseExact";
                            // The lookup uses the styles type that belongs to T, and
                            // t.MakeByRefType() matches the out parameter.
                            m = t.GetMethod(methodName, new Type[] { typeof(string), typeof(string), typeof(IFormatProvider), tstyles, t.MakeByRefType() });
                            objs = new object[] { text, formatString, format, styles, ret };
                        }
                        else if (typeof(T) == typeof(DateTime))
                        {
                            m = t.GetMethod(methodName, new Type[] { typeof(string), typeof(IFormatProvider), tstyles, t.MakeByRefType() });
                            objs = new object[] { text, format, styles, ret };
                        }
                        else
                        {
                            // The numeric TryParse takes its styles before the provider.
                            m = t.GetMethod(methodName, new Type[] { typeof(string), tstyles, typeof(IFormatProvider), t.MakeByRefType() });
                            objs = new object[] { text, styles, format, ret };
                        }
                    }
                    else
                    {
                        m = t.GetMethod(methodName, new Type[] { typeof(string), t.MakeByRefType() });
                        objs = new object[] { text, ret };
                    }
                    

                    // A null m means T has no overload with this exact signature, and errValue is
                    // then returned without an exception.
                    if (m != null)
                    {
                        if ((bool)m.Invoke(null, objs))
                        {
                            // Invoke copies the out argument back into objs, so the parsed value
                            // is the array's last element; the call does not change the local ret
                            // itself.
                            ret = (T)objs[objs.Length - 1];
                        }
                    }
                }
                catch (ArgumentException)    //not parsable input
                {
                }
                catch (System.Reflection.AmbiguousMatchException)
                {
                    // GetMethod raises AmbiguousMatchException when more than one method matches;
                    // it is rethrown as an ArgumentException naming T.
                    throw new ArgumentException(string.Format("Value type {0} does not implement TryParse to our liking", typeof(T).Name));
                }
            }
            return ret;
        }


        public static T IfNull<T>(object obj)
        {
            return IfNull<T>(obj, default(T));
        }

        public static T IfNull<T>(object obj, T def)
        {
            // A null obj returns def; otherwise a value type must be unboxed as its exact type, so
            // a boxed int with T long throws InvalidCastException.
            return obj == null ? def : (T)obj;
        }

        /// <summary>
        /// The second argument is never read; it only lets the compiler infer T, for example for an
        /// anonymous type.
        /// </summary>
        public static T Cast<T>(object obj, T type)
        {
            return (T)obj;
        }

        /*************
         * Replacement for a chunk of code that occurs a lot.
         * ************/
        public static bool AssignToIntegerDial(string s, Action<int> valueFn, Func<decimal, bool> isInRangeFn = null, Func<decimal, decimal> manipulateFn = null)
        {
            // Returns true only when s parses, passes isInRangeFn, and the value, possibly changed
            // by manipulateFn, reaches valueFn; a null valueFn returns false.
            bool ret = false;
            if (valueFn != null)
            {
                decimal d;
                // The range check sees the value before manipulateFn runs, so isInRangeFn works in
                // the original units: for "1.5" with manipulateFn d * 10, the range is checked on
                // 1.5 and 15 is assigned.
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))      //Can't use Var.Nval here because we're doing conversion onto the int.
                {
                    try
                    {
                        if (isInRangeFn == null || isInRangeFn(d))
                        {
                            if (manipulateFn != null)
                                d = manipulateFn(d);
                            // Convert.ToInt32 rounds to the nearest integer with halves going to
                            // the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4; a value
                            // outside the int range throws OverflowException, which is caught
                            // below.
                            valueFn(Convert.ToInt32(d));
                            ret = true;
                        }
                    }
                    catch
                    {
                        // Any exception from the conversion or the callbacks reports false; if
                        // valueFn itself threw, it has already been called.
                        ret = false;
                    }
                }
            }
            return ret;
        }


        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            // node must not be null; its InnerText is what gets parsed.
            return Parse<T>(node.InnerText, tryParseHandler, errValue);
        }

        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse<T>(att.Value, tryParseHandler, errValue);
        }

        public static T Parse<T>(object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T returnValue;
            // Strings are used as they are and anything else goes through ToString, so a null o
            // throws NullReferenceException.
            var s = (o as string) ?? o.ToString();
            // A null handler counts as a failed parse, so errValue is returned and fnError runs.
            if (tryParseHandler == null || !tryParseHandler(s, out returnValue))
            {
                returnValue = errValue;
                if (fnError != null) fnError();
            }
            return returnValue;
        }

        public static DateTime ParseDateTimeFromFormat(XmlNode node, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(node.InnerText, format, errValue);
        }

        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(att.Value, format, errValue);
        }

        /// <summary>
        /// Parses the text against one exact format, by default with the invariant culture and
        /// surrounding white space allowed, so format "HH:mm" accepts " 14:05 ".
        /// </summary>
        public static DateTime ParseDateTimeFromFormat(object o, string format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            if (provider == null)
                provider = CultureInfo.InvariantCulture.DateTimeFormat;
            DateTime returnValue;
            var s = (o as string) ?? o.ToString();
            if (DateTime.TryParseExact(s, format, provider, styles, out returnValue))
                return returnValue;
            else
            {
                // On failure fnError runs before errValue is returned, and errValue is
                // default(DateTime) unless the caller gives one.
                returnValue = errValue;
                if (fnError != null) fnError();
                return returnValue;
            }
        }

    }


}
