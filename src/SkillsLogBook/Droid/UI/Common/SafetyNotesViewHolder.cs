using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SkillsLogBook.Droid.UI.Common
{
    /// <summary>
    /// Row widgets of one safety note (apnt_safetynote_item): the note panel with its pin, text and
    /// read button, or the "load more" button; a tap on the row is passed on as its position.
    /// </summary>
    public class SafetyNotesViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout safeatynotepan { get; private set; }
        public ImageView img_pin { get; private set; }
        public TextView txtSafetynote { get; private set; }
        public Button btnSeen { get; private set; }
        public Button btnloadmore { get; private set; }

        public SafetyNotesViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            safeatynotepan = itemView.FindViewById<LinearLayout>(Resource.Id.safeatynotepan);
            img_pin = itemView.FindViewById<ImageView>(Resource.Id.img_pin);
            txtSafetynote = itemView.FindViewById<TextView>(Resource.Id.txtSafetynote);
            btnSeen = itemView.FindViewById<Button>(Resource.Id.btnSeen);
            btnloadmore = itemView.FindViewById<Button>(Resource.Id.btnloadmore);
            itemView.Click += (sender, e) => listener(base.Position);
        }
    }
}
