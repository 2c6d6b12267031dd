// Stand-in for the C5 collections library, which no package registry here serves:
// only SortedArray<T> with the members the program calls (Add, ordered enumeration).
using System.Collections;
using System.Collections.Generic;

namespace C5
{
    public class SortedArray<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly IComparer<T> comparer = Comparer<T>.Default;

        /// <summary>Adds the item in order; like a set, an item already present is not added again.</summary>
        public bool Add(T item)
        {
            int ix = items.BinarySearch(item, comparer);
            if (ix >= 0)
                return false;
            items.Insert(~ix, item);
            return true;
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
