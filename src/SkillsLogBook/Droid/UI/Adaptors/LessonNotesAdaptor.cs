using Android.App;
using CARD.Skillsbook.Core;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// The supervisors' notes on a lesson: WorksheetNotesAdaptor (whose summary and log tag name
    /// it LessonNotesAdaptor), with no row expanded.
    /// </summary>
    public class LessonNotesAdaptor : WorksheetNotesAdaptor
    {
        public LessonNotesAdaptor(Activity context, List<CARDPatientLessonNote> notes) : base(new List<ListItemExpandPosition>(), notes)
        {
        }
    }
}
