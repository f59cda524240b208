using System.Collections.Generic;
using Android.App;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.TAD
{
    /// <summary>
    /// The generalization types of one category in the generalization popover, in a ListView, made
    /// and bound by RecyclerGeneralisationTypeCategoryadaptor in type mode.
    /// </summary>
    public class lstGeneralisationTypeadaptor : lstGeneralisationRowsadaptor<CARDGeneralizationType>
    {
        public lstGeneralisationTypeadaptor(Activity context, List<CARDGeneralizationType> items)
            : base(items, new RecyclerGeneralisationTypeCategoryadaptor(context, items, false, null))
        {
        }
    }
}
