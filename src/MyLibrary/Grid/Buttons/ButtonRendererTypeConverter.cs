/*
 * Turns a designer string into a button renderer and offers a fixed drop-down list of two names.
 * Only the first listed name is matched here and yields an OfficeButtonRenderer; any other value,
 * including the second listed name, goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace MyLibrary.Grid.Buttons
{
    public class ButtonRendererTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, 
            Type sourceType)
        {
            // Strings are accepted so the property grid can convert the chosen list entry; other
            // source types fall back to the base rules.
            return (sourceType == typeof(string) ? true :
                        base.CanConvertFrom(context, sourceType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string renderer = ((string)value);
                if (renderer.Equals(ResourceStrings.wg(-1029305995))) 
                    return new OfficeButtonRenderer();
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override StandardValuesCollection GetStandardValues(
            ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] {
                ResourceStrings.wg(-1029305995), ResourceStrings.wg(-1029306018) });
        }

        /// <summary>
        /// Returning true limits the grid to the listed names, so free text cannot be typed.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
