using System;
using System.ComponentModel;
using System.Reflection;
using CARD.Skillsbook.Model;

namespace CARD.Core.Utilities
{
    /// <summary>
    /// Display text of enum members.
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// The member's EnumDescription text, else its Description text, else its name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field == null) return value.ToString();

            var enumDescription = field.GetCustomAttribute<EnumDescriptionAttribute>();
            if (enumDescription != null) return enumDescription.Description;

            var description = field.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
