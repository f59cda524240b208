using System;

namespace CARD.Core.Model
{
    /// <summary>
    /// Values rise with severity, so ordered comparisons such as at least Warn work; bitwise
    /// combining does not, since Debug | Info gives Warn.
    /// </summary>
    [Flags]
    public enum SeverityType
    {
        Debug=1,
        Info=2,
        Warn=3,
        Error=4
    }

}
