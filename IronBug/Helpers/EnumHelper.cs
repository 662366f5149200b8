using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace IronBug.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// The [Display(Name)] of the member, else its [Description], else its name; null for null.
        /// </summary>
        public static string DisplayName(this Enum value)
        {
            if (value == null)
            {
                return null;
            }

            var name = value.ToString();
            var field = value.GetType().GetField(name);

            return field?.GetCustomAttribute<DisplayAttribute>()?.GetName()
                   ?? field?.GetCustomAttribute<DescriptionAttribute>()?.Description
                   ?? name;
        }

        /// <summary>
        /// The attribute of type T on the member (null when it has none).
        /// </summary>
        public static T Attribute<T>(this Enum value) where T : Attribute
        {
            return value.GetType().GetField(value.ToString())?.GetCustomAttribute<T>(true);
        }

        /// <summary>
        /// The enum for the screens' scripts: "enums" lists { Value, Name, DisplayName } of each member, "names"
        /// maps each value to its display name, and each member name is a key holding its value.
        /// </summary>
        public static object ToViewModel<TEnum>() where TEnum : struct, Enum
        {
            var values = Enum.GetValues(typeof(TEnum)).Cast<Enum>().ToArray();
            var viewModel = new Dictionary<string, object>
            {
                ["enums"] = values.Select(v => (object)new { Value = Convert.ToInt32(v), Name = v.ToString(), DisplayName = DisplayName(v) }).ToArray(),
                ["names"] = values.GroupBy(v => Convert.ToInt32(v)).ToDictionary(g => g.Key, g => DisplayName(g.First()))
            };

            foreach (var value in values)
            {
                viewModel[value.ToString()] = Convert.ToInt32(value);
            }

            return viewModel;
        }
    }
}
