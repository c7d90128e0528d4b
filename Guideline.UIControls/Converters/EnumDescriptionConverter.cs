/*
 * Turns enum members into display text and pairs each member with its text for lists. Description
 * prefers a DescriptionAttribute on the member's field and otherwise builds title-cased text from
 * the member name; GetAllValuesAndDescriptions applies it to every member of an enum type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Guideline.UIControls.Converters
{
    public class ValueDescription
    {
        public object Value { get; set; }
        public object Description { get; set; }
    }

    public static class EnumHelper
    {
        public static string Description(this Enum value)
        {
            object[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Any())
            {
                return (attributes.First() as DescriptionAttribute).Description;
            }
            // Fallback example: a member named HIGH_VALUE becomes "HIGH VALUE", then "high value",
            // then "High Value" under the current culture; lowering first matters because
            // ToTitleCase leaves all-uppercase words unchanged.
            TextInfo ti = CultureInfo.CurrentCulture.TextInfo;
            return ti.ToTitleCase(ti.ToLower(value.ToString().Replace("_", " ")));
        }

        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            if (!t.IsEnum)
            {
                throw new ArgumentException("t must be an enum type");
            }

            // ToList materializes the result, so each Description lookup runs once per call, in
            // the order Enum.GetValues returns the members.
            return Enum.GetValues(t).Cast<Enum>().Select(e => new ValueDescription()
            {
                Value = e,
                Description = e.Description()
            }).ToList();
        }
    }
}
