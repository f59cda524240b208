using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// Row widgets of a generalization category or type (row_generalization_category). A tap is
    /// passed on as the row position to the callback of the row's mode; with no callback (rows of
    /// a ListView, which reports taps itself) the row takes no taps.
    /// </summary>
    public class RecyclerGeneralisationTypeViewHolder : RecyclerView.ViewHolder
    {
        public ImageView imgCheck { get; private set; }
        public ImageView imgSelect { get; private set; }
        public TextView txtExempler { get; private set; }

        public RecyclerGeneralisationTypeViewHolder(View itemView, Action<int> categoryClicked, Action<int> typeClicked, bool isCategory) : base(itemView)
        {
            imgCheck = itemView.FindViewById<ImageView>(Resource.Id.imgCheck);
            imgSelect = itemView.FindViewById<ImageView>(Resource.Id.imgSelect);
            txtExempler = itemView.FindViewById<TextView>(Resource.Id.txtExempler);
            Action<int> clicked = isCategory ? categoryClicked : typeClicked;
            if (clicked != null)
                itemView.Click += (sender, e) => clicked(base.Position);
        }
    }
}
