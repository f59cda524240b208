/*
 * Keeps the status icon and text views of one appointment row for its adapter to fill, and sends a
 * tap anywhere on the row to the listener as an adapter position. The listener, not the holder,
 * maps that position to an item and decides what the tap does.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using SkillsLogBook.Droid.UI.Helpers;
using System;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    public class PatientMissedSignatureListViewHolder : RecyclerView.ViewHolder
    {
        public ImageView imgStatus { get; private set; }
        public TextView txtName { get; private set; }
        public TextView txtStatus { get; private set; }
        public TextView txtDatefrmto { get; private set; }
        public TextView txtalert { get; private set; }

        public PatientMissedSignatureListViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            imgStatus = itemView.FindViewById<ImageView>(Resource.Id.imgStatus);
            txtName = itemView.FindViewById<TextView>(Resource.Id.txtName);
            txtStatus = itemView.FindViewById<TextView>(Resource.Id.txtStatus);
            txtDatefrmto = itemView.FindViewById<TextView>(Resource.Id.txtDatefrmto);
            txtalert = itemView.FindViewById<TextView>(Resource.Id.txtalert);
            // The SingleClickListener's OnClick method is what gets attached to Click, so every
            // tap on the row reaches the lambda through it.
            itemView.Click += new SingleClickListener((ve, eCancel) =>
            {
                // The adapter position is read at tap time, so it reflects where the holder sits
                // when clicked, not when created; a row being removed (NoPosition) is ignored.
                if (AdapterPosition != RecyclerView.NoPosition)
                    listener(AdapterPosition);
            }).OnClick;
        }
    }
}
