using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// Rows of text (row_choose_item) with a tick on the rows isChecked names; a tap on a row is
    /// passed on as its position. Used by the data sheets' pickers and prompt panels.
    /// </summary>
    public class CheckListAdaptor : RecyclerView.Adapter
    {
        public List<string> Items;
        readonly Func<int, bool> isChecked;
        readonly Action<int> click;

        public CheckListAdaptor(List<string> items, Func<int, bool> isChecked, Action<int> click)
        {
            Items = items;
            this.isChecked = isChecked;
            this.click = click;
        }

        public override int ItemCount => Items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_choose_item, parent, false);
            var holder = new CheckListHolder(itemView);
            itemView.Click += (sender, e) => click(holder.AdapterPosition);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (CheckListHolder)holder;
            row.Text.Text = Items[position];
            bool ticked = isChecked != null && isChecked(position);
            row.Check.SetImageResource(ticked ? Resource.Drawable.ic_correct : 0);
            row.Check.Visibility = ticked ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>
    /// The views of a row_choose_item row: its tick, text and maintenance icon.
    /// </summary>
    public class CheckListHolder : RecyclerView.ViewHolder
    {
        public ImageView Check { get; private set; }
        public TextView Text { get; private set; }
        public ImageView Maintenance { get; private set; }

        public CheckListHolder(View itemView) : base(itemView)
        {
            Check = itemView.FindViewById<ImageView>(Resource.Id.iv_check_box);
            Text = itemView.FindViewById<TextView>(Resource.Id.textitem);
            Maintenance = itemView.FindViewById<ImageView>(Resource.Id.iv_netActivitymaintainence);
        }
    }
}
