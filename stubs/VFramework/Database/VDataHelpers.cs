// Stand-in for VFramework, the maker's own framework, which can't be had: data row helpers.
using System;
using System.Data;

namespace VFramework.Database
{
    public static class VDataHelpers
    {
        /// <summary>
        /// The column's value; false and default for DBNull.
        /// </summary>
        public static bool TryGetValue<T>(DataRow row, string column, out T value)
        {
            object data = row[column];
            if (data == DBNull.Value)
            {
                value = default(T);
                return false;
            }
            value = (T)data;
            return true;
        }
    }
}
