using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.TAD
{
    /// <summary>
    /// The generalization categories of the generalization popover, in a ListView. Each row is made
    /// and bound by RecyclerGeneralisationTypeCategoryadaptor in category mode and carries its
    /// position in the txtExemplarID tag, which the popover's ItemClick reads.
    /// </summary>
    public class lstGeneralisationCategoryadaptor : BaseAdapter<GeneralizationCategory>
    {
        readonly List<GeneralizationCategory> items;
        readonly RecyclerGeneralisationTypeCategoryadaptor rows;

        public lstGeneralisationCategoryadaptor(Activity context, List<GeneralizationCategory> items)
        {
            this.items = items;
            rows = new RecyclerGeneralisationTypeCategoryadaptor(context, items, true, null);
        }

        public override GeneralizationCategory this[int position] => items[position];

        public override int Count => items.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var holder = rows.OnCreateViewHolder(parent, 0);
            rows.OnBindViewHolder(holder, position);
            holder.ItemView.SetTag(Resource.Id.txtExemplarID, position);
            return holder.ItemView;
        }
    }
}
