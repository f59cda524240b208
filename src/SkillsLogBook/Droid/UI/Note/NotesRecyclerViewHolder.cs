/*
 * Holds the views of one note row and reports taps on that row. The constructor looks up each
 * child view once and exposes them through properties that only it sets. It routes the row's Click
 * event through a SingleClickListener to the caller's callback, passing the row's current adapter
 * position.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Speech.Tts;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Java.Lang;
using SkillsLogBook.Droid;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.Note
{
    public class NotesRecyclerViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Each view property has a private setter, so it is set only in this constructor and may
        /// be null if a lookup fails.
        /// </summary>
        public TextView lblauthor { get; private set; }
        public TextView sessiondate { get; private set; }
        public TextView titleLabel { get; private set; }
        public TextView dateLabel { get; private set; }
        public TextView subTitleLabel { get; private set; }
        public LinearLayout noteContainer { get; private set; }
        public LinearLayout pansession { get; private set; }
        public LinearLayout pancorrespondance { get; private set; }
        public ImageView img_pin { get; private set; }

        /// <summary>
        /// ItemView_Click receives the adapter position of the tapped row, not a note object.
        /// </summary>
        public NotesRecyclerViewHolder(View itemView, Action<int> ItemView_Click)
            : base(itemView)
        {
            try
            {
                // Locate and cache view references
                titleLabel = itemView.FindViewById<TextView>(Resource.Id.titleLabel);
                img_pin = itemView.FindViewById<ImageView>(Resource.Id.img_pin);
                dateLabel = itemView.FindViewById<TextView>(Resource.Id.dateLabel);
                subTitleLabel = itemView.FindViewById<TextView>(Resource.Id.subTitleLabel);
                noteContainer = itemView.FindViewById<LinearLayout>(Resource.Id.noteContainer);
                pansession = itemView.FindViewById<LinearLayout>(Resource.Id.pansession);
                pancorrespondance = itemView.FindViewById<LinearLayout>(Resource.Id.pancorrespondance);
                lblauthor = itemView.FindViewById<TextView>(Resource.Id.lblauthor);
                sessiondate = itemView.FindViewById<TextView>(Resource.Id.sessiondate);

                // Detect item clicks
                var clickListner = new SingleClickListener((sender, e) =>
                {
                    // A tap while the row is being removed or laid out (NoPosition) is ignored.
                    if (AdapterPosition != RecyclerView.NoPosition)
                        ItemView_Click(AdapterPosition);
                });
                // The handler is subscribed once per holder. Because holders are reused for
                // different rows, AdapterPosition is read at tap time to get the current row.
                itemView.Click += clickListner.OnClick;
            }
            catch (System.Exception ex)
            {
                // An exception is logged and swallowed, which can leave the later properties null
                // and the row without a click handler.
                Log.WriteLine("NotesRecyclerAdaptor NotesRecyclerViewHolder", ex);
            }
        }
    }
}
