/*
 * Extension methods that store ToString results in two static dictionaries shared by every caller,
 * keyed by the object's own equality. Entries are never removed, so later calls return the first
 * string even if the object has since changed.
 */
using System.Collections.Generic;
using System.Linq;

namespace TorlaNex.Utilities {

    public static class ToStringCache
    {
        private static Dictionary<object, string> cache = new Dictionary<object, string>();
        private static Dictionary<object, string[]> cachedArrays = new Dictionary<object, string[]>();

        public static string ToStringCached(this object obj)
        {
            string str = string.Empty;
            // A null obj throws ArgumentNullException from the dictionary lookup.
            if(!cache.TryGetValue(obj, out str))
            {
                str = obj.ToString();
                cache.Add(obj, str);
            }

            return str;
        }

        public static string[] ToCachedStrings(this System.Collections.IEnumerable obj)
        {
            string[] strings = null;
            // Collections with reference equality are keyed by instance, so adding items to an
            // already cached list still returns the old array.
            if (!cachedArrays.TryGetValue(obj, out strings))
            {
                var enumerable = obj.Cast<object>().ToArray();
                strings = new string[enumerable.Length];
                for (int i = 0; i < enumerable.Length; i++)
                {
                    strings[i] = enumerable[i].ToString();
                }
                cachedArrays.Add(obj, strings);
            }

            return strings;
        }
    }
}
