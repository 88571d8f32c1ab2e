/*
 * A TypeConverter whose ConvertTo only forwards to the base TypeConverter, so every conversion
 * behaves as the base class defines it.
 */
using System;

using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace TorvoBex.Framework
{
    public class ValidateTypeConverter : TypeConverter
    {
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }


}
