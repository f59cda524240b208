using System;
using System.Text;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// Base of the preprocessed Razor pages: Execute writes the page, GenerateString returns it.
    /// Write adds a value's text as it is (the pages encode their own text where they need to).
    /// </summary>
    public abstract class RazorBase
    {
        StringBuilder generation;

        public abstract void Execute();

        public string GenerateString()
        {
            generation = new StringBuilder();
            Execute();
            return generation.ToString();
        }

        public void WriteLiteral(string text)
        {
            generation.Append(text);
        }

        public void Write(object value)
        {
            generation.Append(Convert.ToString(value));
        }
    }
}
