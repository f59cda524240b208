using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Response that carries one number, such as the ID of a saved row.
    /// </summary>
    public class IntReturn
    {
        public int Value { get; set; }
    }
}
