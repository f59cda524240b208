using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A section of a skill list on a data sheet.
    /// </summary>
    public class CARDSkillSection
    {
    }
}
