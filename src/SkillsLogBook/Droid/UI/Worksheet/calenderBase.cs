using System;

namespace SkillsLogBook.Droid.UI.Worksheet
{
    /// <summary>
    /// Base of the calender page: a RazorBase that also writes attributes, as
    /// name="prefix value… suffix" from the literal and written parts.
    /// </summary>
    public abstract class calenderBase : RazorBase
    {
        public void WriteAttribute(string name, string prefix, string suffix, params Tuple<string, object, bool>[] values)
        {
            WriteLiteral(prefix);
            foreach (var value in values)
            {
                WriteLiteral(value.Item1);
                if (value.Item3)
                    WriteLiteral(Convert.ToString(value.Item2));
                else
                    Write(value.Item2);
            }
            WriteLiteral(suffix);
        }
    }
}
