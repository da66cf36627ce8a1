using System.Collections.Generic;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        /// <summary>
        /// Drops the null items, destroyed engine objects included.
        /// </summary>
        public static void ClearNullItem<T>(ref List<T> list)
        {
            list.RemoveAll(item => item == null || item.Equals(null));
        }
    }
}
