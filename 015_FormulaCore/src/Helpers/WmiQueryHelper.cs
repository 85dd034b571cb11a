/*
 * Builds WQL SELECT statements by concatenating a class name, which may carry its own WHERE
 * clause, with column names, runs them through ManagementObjectSearcher and returns the values in
 * several shapes. The shapes are a dictionary per column, one string, one typed value, a lazily
 * yielded sequence, or a caller projection of each ManagementObject. Error handling differs by
 * method: the dictionary and projection forms swallow query failures, while the single-string,
 * typed and GetValues forms let them reach the caller. When several instances match, the scalar
 * forms keep the last one's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;

namespace Formula.Core.Helpers
{
    public static class WmiQueryHelper
    {
        public static IDictionary<string, string> ExecuteScalar(string category, IEnumerable<string> columns)
        {
            // Every column is preset to an empty string so the caller gets a key for each even
            // when the query fails; a duplicate column name makes Add throw before the try, so it
            // reaches the caller.
            var results = new Dictionary<string, string>();
            foreach (var column in columns)
            {
                results.Add(column, string.Empty);
            }

            // With no columns there is nothing to select, so the empty dictionary is returned
            // without running a query.
            if (!columns.Any())
            {
                return results;
            }

            try
            {
                var queryString = "SELECT " + string.Join(",", columns) + " FROM " + category;
                using var mo = new ManagementObjectSearcher(queryString);
                // Each matching instance overwrites the previous values, so the last one wins; a
                // null property value makes ToString throw, the bare catch ends the loop, and
                // columns not yet reached keep their earlier values.
                foreach (var mbo in mo.Get())
                {
                    foreach (var column in columns)
                    {
                        results[column] = mbo.GetPropertyValue(column).ToString();
                    }
                }
            }
            catch
            {
            }

            return results;
        }

        /// <summary>
        /// 단독 데이터 가져오기용. 데이터 타입은 string으로 가져옴. 간혹 uint32 => string Cast Exception을 해결하기 위함.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        /// <exception cref="NoNullAllowedException"></exception>
        public static string ExecuteScalar(string category, string column)
        {
            var result = string.Empty;

            // The last instance's value is kept; a null property value throws
            // NullReferenceException, which is not caught here.
            using (var mo = new ManagementObjectSearcher("SELECT " + column + " FROM " + category))
            {
                foreach (var mbo in mo.Get())
                {
                    result = mbo[column].ToString();
                }
            }

            // No matching instance, or an empty last value, ends in NoNullAllowedException instead
            // of an empty result.
            if (string.IsNullOrEmpty(result))
            {
                throw new NoNullAllowedException(nameof(result));
            }

            return result;
        }

        /// <summary>
        /// 단독 데이터 가져오기용. 데이터 T 타입에 맞춰 가져옴.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static T ExecuteScalar<T>(string category, string column)
        {
            var result = default(T);

            using (var mo = new ManagementObjectSearcher("SELECT " + column + " FROM " + category))
            {
                foreach (var mbo in mo.Get())
                {
                    var originResult = mbo[column];
                    // A value already of type T is kept and the loop goes on, so the last such
                    // instance wins; the first value that is not a T is converted and returned at
                    // once, ending the loop. A null value for a value-type T throws
                    // InvalidCastException and yields default, while FormatException or
                    // OverflowException, e.g. a UInt32 above int.MaxValue requested as int,
                    // reaches the caller.
                    if (originResult is T variable)
                    {
                        result = variable;
                    }
                    else
                    {
                        try
                        {
                            return (T)Convert.ChangeType(originResult, typeof(T));
                        }
                        catch (InvalidCastException)
                        {
                            return default(T);
                        }
                    }
                }
            }

            // With no matching instance the result is default(T).
            return result;
        }

        public static IEnumerable<TReturn> Execute<TReturn>(string query, Func<ManagementObject, TReturn> itemSelector)
        {
            return Execute(string.Empty, query, itemSelector);
        }

        public static IEnumerable<TReturn> Execute<TReturn>(string scope, string query, Func<ManagementObject, TReturn> itemSelector)
        {
            // Without a selector nothing can be projected, so an empty sequence is returned and no
            // query runs.
            if (itemSelector is null)
            {
                return Enumerable.Empty<TReturn>();
            }

            try
            {
                // An empty scope uses the constructor without a scope, which queries the default
                // namespace.
                using (var searcher = string.IsNullOrEmpty(scope) ? new ManagementObjectSearcher(query) : new ManagementObjectSearcher(scope, query))
                {
                    // The query runs inside Get, but OfType and Select are lazy, so itemSelector
                    // runs only when the caller enumerates, after this block has exited;
                    // exceptions thrown then are outside the catch and reach the caller.
                    return searcher
                        .Get()
                        .OfType<ManagementObject>()
                        .Select(itemSelector);
                }
            }
            catch (Exception )
            {
                return Enumerable.Empty<TReturn>();
            }
        }

        public static IEnumerable<T> GetValues<T>(string category, string column)
        {
            // This is an iterator: nothing runs until the caller enumerates, and the searcher
            // stays open until that enumeration finishes or is disposed.
            var queryString = "SELECT " + column + " FROM " + category;
            using var mos = new ManagementObjectSearcher(queryString);
            foreach (var mbo in mos.Get())
            {
                var origin = mbo[column];
                if (origin is T results)
                {
                    yield return results;
                    continue;
                }

                T resultsCast;

                try
                {
                    // A null value or an incompatible type throws InvalidCastException and that
                    // instance is skipped; FormatException and OverflowException are not caught
                    // and end the enumeration.
                    resultsCast = (T)Convert.ChangeType(origin, typeof(T));
                }
                catch (InvalidCastException)
                {
                    continue;
                }

                yield return resultsCast;
            }
        }
    }
}
