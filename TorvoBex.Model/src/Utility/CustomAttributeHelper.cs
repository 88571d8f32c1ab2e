/*
 * Reads one string from an attribute on a type through a selector, returning null when the type
 * lacks that attribute.
 */
using System;
using System.Linq;

namespace TorvoBex.Utility
{
    public static class CustomAttributeHelper
    {
        /// <summary>
        /// 取类型上特性的值, 无此特性时为null
        /// </summary>
        public static string GetCustomAttributeValue<T>(Type type, Func<T, string> selector) where T : Attribute
        {
            // Inherited attributes count, and when several match, the first one reflection returns
            // is used.
            var attribute = type.GetCustomAttributes(typeof(T), true).OfType<T>().FirstOrDefault();
            return attribute == null ? null : selector(attribute);
        }
    }
}
