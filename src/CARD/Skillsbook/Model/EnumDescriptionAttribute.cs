using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Display text of an enum member; read through EnumUtil.GetDescription.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
