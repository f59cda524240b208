/*
 * Issue categories, each with an EnumDescription display text; PleaseSelect is 1, and the numbers
 * skip 4, so SyncIssues is 5.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum CommonBugs
    {
        [EnumDescription("Please Select")]
        PleaseSelect = 1,
        [EnumDescription("Login Issues")]
        CantLogin = 2,
        [EnumDescription("App Closed Unexpectedly")]
        AppClosedUnexpectedly = 3,
        [EnumDescription("Syncronization Issues")]
        SyncIssues = 5,
        [EnumDescription("Data is Incorrect")]
        DataIncorrect = 6,
        [EnumDescription("Other")]
        Other = 7,
    }
}
