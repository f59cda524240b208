/*
 * Feeds a RecyclerView with safety notes, optionally followed by one extra row that holds only a
 * load-more button. Every row is inflated from the same item layout, and binding shows either the
 * note panel or the button depending on position. Tapping a note's seen button saves a read record
 * for the logged-in therapist through PatientNotesClientManager, then queries the read state again
 * to restyle the button. The load-more callback runs only while showLoadMore is true.
 */
namespace SkillsLogBook.Droid.UI.Appointment
{
    using Android.Content;
    using Android.Support.V7.Widget;
    using Android.Widget;
    using CARD.Skillsbook.Core;
    using SkillsLogBook.Droid.UI.Common;
    using System;
    using System.Collections.Generic;

    using R = global::Android.Resource;

    internal class SafetyNotesAdaptor : RecyclerView.Adapter
    {
        public Action loadMoreTapped;
        public bool showLoadMore;
        public List<CARDPatientNote> safettyNotes;

        public SafetyNotesAdaptor(List<CARDPatientNote> safettyNotes, Context context, bool showLoadMore, Action loadMoreTapped)
        {
            this.safettyNotes = safettyNotes;
            this.loadMoreTapped = loadMoreTapped;
            this.showLoadMore = showLoadMore;
        }

        /// <summary>
        /// When showLoadMore is true, the count includes the trailing button row: 5 notes give 6
        /// rows, with positions 0-4 holding notes and position 5 the button.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (showLoadMore)
                    return safettyNotes.Count + 1;
                else
                    return safettyNotes.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                SafetyNotesViewHolder vh = holder as SafetyNotesViewHolder;

                // A position equal to the note count can only be the extra row after the last
                // note.
                if (showLoadMore && safettyNotes.Count == position)
                {
                    vh.safeatynotepan.Visibility = Android.Views.ViewStates.Gone;
                    vh.btnloadmore.Visibility = Android.Views.ViewStates.Visible;

                    // The handler is removed before it is added, so a recycled holder that is
                    // bound many times keeps one subscription and does not fire the callback
                    // several times per tap.
                    vh.btnloadmore.Click -= Btnloadmore_Click;
                    vh.btnloadmore.Click += Btnloadmore_Click;
                }
                else
                {

                    vh.safeatynotepan.Visibility = Android.Views.ViewStates.Visible;
                    vh.btnloadmore.Visibility = Android.Views.ViewStates.Gone;

                    // A null or blank first name becomes an empty string, so the text then starts
                    // with a space before the date.
                    string authorname = safettyNotes[position].AuthorFirst != null && safettyNotes[position].AuthorFirst.Trim() != "" ? safettyNotes[position].AuthorFirst.Trim() : "";

                    if (safettyNotes[position].IsPinned)
                    {
                        vh.img_pin.Visibility = Android.Views.ViewStates.Visible;
                    }
                    else
                    {
                        vh.img_pin.Visibility = Android.Views.ViewStates.Gone;
                    }

                    vh.txtSafetynote.Text = string.Format("{0} {1} - {2}", authorname, safettyNotes[position].DateCreated.ToShortDateString(),
                        safettyNotes[position].Note != null ? safettyNotes[position].Note.Trim() : "");

                    setMarkAsReadButtonBackgroundcolor(safettyNotes[position], vh.btnSeen);
                    // Storing the position in the tag lets the one shared click handler find which
                    // note the tapped button belongs to.
                    vh.btnSeen.SetTag(Resource.Id.messageId, position);

                    vh.btnSeen.Click -= BtnSeen_Click;
                    vh.btnSeen.Click += BtnSeen_Click;
                }
            }
            catch (Exception ex)
            {
                // Binding errors are logged rather than rethrown, so a bad note does not stop the
                // list from showing.
                Log.WriteLine("SafetyNotesViewHolder:: OnBindViewHolder", ex, true);

            }

        }

        private void Btnloadmore_Click(object sender, EventArgs e)
        {
            if (showLoadMore)
            {
                loadMoreTapped();
            }
        }

        private void BtnSeen_Click(object sender, EventArgs e)
        {
            Button msgseenButton = (Button)sender;

            // Reads back the tag set during binding and uses it as an index into safettyNotes.
            int position = Convert.ToInt32(msgseenButton.GetTag(Resource.Id.messageId));
            PatientNotesClientManager.SaveNoteRead(safettyNotes[position].NoteID, LoginClientManager.TherapistID, CARD.Skillsbook.Model.NoteTypes.Safety, true);
            // The button is restyled by querying the stored read state, not assumed from the save.
            setMarkAsReadButtonBackgroundcolor(safettyNotes[position], msgseenButton);
        }

       

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            var itemView = Android.Views.LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.apnt_safetynote_item, parent, false);

            return new SafetyNotesViewHolder(itemView, OnClick);
        }

        void OnClick(int position) { }

        /// <summary>
        /// Uses the read selector when a read record exists for this note and therapist, and the
        /// unread selector otherwise; a null note hides the button but keeps its space, since
        /// Invisible still takes up layout.
        /// </summary>
        void setMarkAsReadButtonBackgroundcolor(CARDPatientNote safetyNote, Button btnMarkRead)
        {
            if (safetyNote != null)
            {
                CARDNoteRead noteRead = PatientNotesClientManager.GetNoteRead(CARD.Skillsbook.Model.NoteTypes.Safety, safetyNote.NoteID, LoginClientManager.TherapistID);

                if (noteRead != null)
                {
                    btnMarkRead.SetBackgroundResource(Resource.Drawable.readnotes_btn_selector);
                }
                else
                {
                    btnMarkRead.SetBackgroundResource(Resource.Drawable.unreadnote_btn_selector);
                }
            }
            else
            {
                btnMarkRead.Visibility = Android.Views.ViewStates.Invisible;
            }
        }
    }
}
