/*
 * Eager counterparts to common LINQ operators for IList and IDictionary. Each one walks the source
 * once in order, and any that returns a collection builds a new List, HashSet or Dictionary rather
 * than a lazy sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SoltaTo.Util
{
    public static class LinqExtensions
    {
        /// <summary>
        /// Runs the action on every item in list order.
        /// </summary>
        public static void Foreach<T>(this IList<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static List<T> Where<T>(this IList<T> items, Func<T, bool> func)
        {
            var ret = new List<T>();
            foreach (var item in items)
            {
                if (func(item))
                {
                    ret.Add(item);
                }
            }
            return ret;
        }

        /// <summary>
        /// Folds from the left starting at seed, and an empty list returns seed unchanged. For
        /// example, items 1, 2, 3 with seed 0 and addition give ((0+1)+2)+3 = 6.
        /// </summary>
        public static T Aggregate<T>(this IList<T> items, T seed, Func<T, T, T> accumulator)
        {
            var ret = seed;
            foreach (var item in items)
            {
                ret = accumulator(ret, item);
            }
            return ret;
        }

        /// <summary>
        /// Stops at the first item that fails, and an empty list gives true.
        /// </summary>
        public static bool All<T>(this IList<T> items, Func<T, bool> func)
        {
            foreach (var item in items)
            {
                if (!func(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stops at the first match, and an empty list gives false.
        /// </summary>
        public static bool Any<T>(this IList<T> items, Func<T, bool> func)
        {
            foreach (var item in items)
            {
                if (func(item))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the first occurrence of each value in its original order. It uses List.Contains,
        /// so each item is compared against every item already kept.
        /// </summary>
        public static List<T> Distinct<T>(this IList<T> items)
        {
            var ret = new List<T>();
            foreach (var item in items)
            {
                if (!ret.Contains(item))
                {
                    ret.Add(item);
                }
            }
            return ret;
        }

        /// <summary>
        /// 差集
        /// </summary>
        public static List<T> Except<T>(this IList<T> items, IList<T> second)
        {
            // Builds a hash set from second once so each lookup is constant time. Duplicates in
            // items that are absent from second are all kept, so {1,1,2} minus {2} gives {1,1}.
            var list = new List<T>();
            var hash = second.ToHashSet<T>();
            foreach (var item in items)
            {
                if (!hash.Contains(item))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first match, or default(T) (such as null or 0) when nothing matches. Find
        /// behaves the same way.
        /// </summary>
        public static T FirstOrDefault<T>(this IList<T> items, Func<T, bool> func)
        {
            foreach (var item in items)
            {
                if (func(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns the zero-based index of the first match, or -1 if there is none.
        /// </summary>
        public static int FindIndex<T>(this IList<T> items, Func<T, bool> func)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (func(items[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        public static T Find<T>(this IList<T> items, Func<T, bool> func)
        {
            foreach (var item in items)
            {
                if (func(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        public static List<T> FindAll<T>(this IList<T> items, Func<T, bool> func)
        {
            List<T> ret = new List<T>();
            foreach (var item in items)
            {
                if (func(item))
                {
                    ret.Add(item);
                }
            }
            return ret;
        }
        
        public static List<Result> Select<T, Result>(this IList<T> items, Func<T, Result> func)
        {
            // Capacity is preset to the source count because exactly one result is added per item.
            var ret = new List<Result>(items.Count);
            foreach (var item in items)
            {
                ret.Add(func(item));
            }
            return ret;
        }

        public static HashSet<T> ToHashSet<T>(this IList<T> items)
        {
            var set = new HashSet<T>();
            foreach (var item in items)
            {
                set.Add(item);
            }
            return set;
        }

        /// <summary>
        /// Returns the dictionary's values in its enumeration order, and ToKeyList does the same
        /// for keys.
        /// </summary>
        public static List<T> ToList<Key, T>(this IDictionary<Key, T> items)
        {
            var list = new List<T>();
            foreach (var item in items)
            {
                list.Add(item.Value);
            }
            return list;
        }

        public static List<Key> ToKeyList<Key, T>(this IDictionary<Key, T> items)
        {
            var list = new List<Key>();
            foreach (var item in items)
            {
                list.Add(item.Key);
            }
            return list;
        }

        public static Dictionary<Key, T> ToDictionary<T, Key>(this IList<T> items, Func<T, Key> keySelector)
        {
            var dict = new Dictionary<Key, T>(items.Count);
            foreach (var item in items)
            {
                // Dictionary.Add throws ArgumentException when two items produce the same key, and
                // throws when the selector returns null.
                dict.Add(keySelector(item), item);
            }
            return dict;
        }
    }
}
