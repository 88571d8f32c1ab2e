/*
 * Copies property values by name from one object to another through reflection. The copy is
 * shallow, so reference-typed values end up shared by both objects.
 */
using System.Linq;

namespace TorvoBex.Utility
{
    public static class ConvertHelper
    {
        /// <summary>
        /// 把源对象的同名可读属性复制到目标对象的同名可写属性
        /// </summary>
        public static void EntityConvert(object source, object target)
        {
            var targetType = target.GetType();
            // Indexers are skipped because they need index arguments to read.
            foreach (var property in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var targetProperty = targetType.GetProperty(property.Name);
                // A property is copied only when the target has a writable one of the same name
                // whose type accepts the source type. Everything else on the target is left as it
                // was.
                if (targetProperty != null && targetProperty.CanWrite && targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                {
                    targetProperty.SetValue(target, property.GetValue(source, null), null);
                }
            }
        }
    }
}
