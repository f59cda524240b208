using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.TAD
{
    /// <summary>
    /// The generalization categories of the generalization popover, in a ListView, made and bound
    /// by RecyclerGeneralisationTypeCategoryadaptor in category mode.
    /// </summary>
    public class lstGeneralisationCategoryadaptor : lstGeneralisationRowsadaptor<GeneralizationCategory>
    {
        public lstGeneralisationCategoryadaptor(Activity context, List<GeneralizationCategory> items)
            : base(items, new RecyclerGeneralisationTypeCategoryadaptor(context, items, true, null))
        {
        }
    }

    /// <summary>
    /// Rows of the generalization popover's ListViews, each made and bound by the recycler adaptor
    /// and carrying its position in the txtExemplarID tag, which the popover's ItemClick reads.
    /// </summary>
    public class lstGeneralisationRowsadaptor<T> : BaseAdapter<T>
    {
        readonly List<T> items;
        readonly RecyclerGeneralisationTypeCategoryadaptor rows;

        public lstGeneralisationRowsadaptor(List<T> items, RecyclerGeneralisationTypeCategoryadaptor rows)
        {
            this.items = items;
            this.rows = rows;
        }

        public override T this[int position] => items[position];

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
