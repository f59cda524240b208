using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Where a trial was run; the data sheets pass null, and no location is named yet.
    /// </summary>
    public enum TrialLocationType
    {
    }
}
