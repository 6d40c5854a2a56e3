// Stand-in for the charting library's core helpers, which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SciChart.Core
{
    public enum ExportType
    {
        Png
    }
}

namespace SciChart.Core.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Removes every item that matches the predicate.
        /// </summary>
        public static void RemoveWhere<T>(this ICollection<T> collection, Func<T, bool> predicate)
        {
            foreach (var item in collection.Where(predicate).ToList())
            {
                collection.Remove(item);
            }
        }
    }
}
