/*
 * Binds notes into recycler rows in one of two modes, picked by comparing currentSegment with
 * CorrespondenceNotesFrag.Session: session mode reads the CARDPatientNote list and every other
 * value reads the INote list. Each constructor fills only one of the two lists, so the segment
 * passed in must match the constructor used, because ItemCount, binding and clicks all index the
 * list for the current mode. OnCreateViewHolder hands ItemView_Click to each holder, and a tap
 * reports the note's ID, its position and its creation date through the noteclicked callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Graphics;
using Android.Support.V7.Widget;
using ButtonsPOC.Adapters;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Appointment;

namespace SkillsLogBook.Droid.UI.Note
{
    public class NotesRecyclerAdaptor : RecyclerView.Adapter
    {
        /// <summary>
        /// Called with (NoteID, adapter position, DateCreated) of the tapped row.
        /// </summary>
        private Action<int, int, DateTime> noteclicked;
        public List<CARDPatientNote> sessionNote;
        public List<INote> notes;
        Android.App.Activity context;
        public int currentSegment;
        /// <summary>
        /// A row is highlighted only when both SelectedNoteID and SelectedPosition match it, so the
        /// same ID at another position stays plain.
        /// </summary>
        public int SelectedNoteID;
        public int SelectedPosition;

        public NotesRecyclerAdaptor(Android.App.Activity context, List<INote> notes, int currentSegment, int SelectedNoteID, int SelectedPosition, Action<int, int, DateTime> noteclicked) : base()
        {
            this.context = context;
            this.noteclicked = noteclicked;
            this.notes = notes;
            this.currentSegment = currentSegment;
            this.SelectedNoteID = SelectedNoteID;
            this.SelectedPosition = SelectedPosition;
        }
        public NotesRecyclerAdaptor(Android.App.Activity context, List<CARDPatientNote> sessionNote, int currentSegment, int SelectedNoteID, int SelectedPosition, Action<int, int, DateTime> noteclicked) : base()
        {
            this.context = context;
            this.sessionNote = sessionNote;
            this.currentSegment = currentSegment;
            this.SelectedNoteID = SelectedNoteID;
            this.SelectedPosition = SelectedPosition;
            this.noteclicked = noteclicked;
        }

        public override int ItemCount
        {
            get
            {
                if (currentSegment == CorrespondenceNotesFrag.Session)
                    return sessionNote.Count;
                else
                    return notes.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                NotesRecyclerViewHolder myHolder = holder as NotesRecyclerViewHolder;

                // Holders are recycled, so the normal background is set first; without it a reused
                // row that was once highlighted would keep the highlight colour.
                myHolder.noteContainer.SetBackgroundColor(Color.ParseColor(context.Resources.GetString(Resource.Color.RecyclerItemOne)));
                if (currentSegment == CorrespondenceNotesFrag.Session)
                {

                    myHolder.pancorrespondance.Visibility = Android.Views.ViewStates.Gone;
                    myHolder.pansession.Visibility = Android.Views.ViewStates.Visible;

                    myHolder.lblauthor.Text = sessionNote[position].AuthorName;
                    myHolder.subTitleLabel.Text = sessionNote[position].Note;

                    // The host activity is cast to FragmentMaster. A note from the current
                    // appointment shows "In Progress" while the appointment is InProgress, shows
                    // its end time when the appointment is Completed or CompletedUnposted, and
                    // shows nothing after " - " in any other state.
                    if (((FragmentMaster)context).getCARDAppointment().AppointmentID == sessionNote[position].AppointmentID)
                    {
                        myHolder.sessiondate.Text = CommonFunction.getFormatedDate(sessionNote[position].SessionStartTime) + " - " + (((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.InProgress ? "In Progress" :
                        (((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.InProgress || ((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.Completed || ((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.CompletedUnposted) ? CommonFunction.getFormatedDate(sessionNote[position].SessionEndTime) : "");
                    }
                    else
                    {
                        // Notes from other appointments always show both the start time and the
                        // end time.
                        myHolder.sessiondate.Text = CommonFunction.getFormatedDate(sessionNote[position].SessionStartTime) + " - " + CommonFunction.getFormatedDate(sessionNote[position].SessionEndTime);
                    }
                    if (SelectedNoteID == sessionNote[position].NoteID && SelectedPosition == position)
                    {
                        myHolder.noteContainer.SetBackgroundColor(Android.Graphics.Color.ParseColor(context.Resources.GetString(Resource.Color.RecyclerItemThree)));
                    }
                }
                else
                {
                    myHolder.pansession.Visibility = Android.Views.ViewStates.Gone;
                    myHolder.pancorrespondance.Visibility = Android.Views.ViewStates.Visible;
                    if (notes[position].IsPinned)
                    {
                        myHolder.img_pin.Visibility = Android.Views.ViewStates.Visible;
                    }
                    else
                    {
                        myHolder.img_pin.Visibility = Android.Views.ViewStates.Gone;
                    }
                    // In correspondence mode the title carries the author's initials; see
                    // GetNoteTitle.
                    myHolder.titleLabel.Text = GetNoteTitle(notes[position]);
                    myHolder.subTitleLabel.Text = notes[position].Body;
                    myHolder.dateLabel.Text = notes[position].DateCreated.ToShortDateString();
                    if (SelectedNoteID == notes[position].NoteID && SelectedPosition == position)
                    {
                        myHolder.noteContainer.SetBackgroundColor(Android.Graphics.Color.ParseColor(context.Resources.GetString(Resource.Color.RecyclerItemThree)));
                    }
                }
                // Stores the row position on the item view under the Resource.String.red key.
                holder.ItemView.SetTag(Resource.String.red, position);
            }
            catch (Exception ex)
            {
                // Any failure while binding is logged, and the row keeps whatever was set before
                // the exception.
                Log.WriteLine("NotesRecyclerAdaptor OnBindViewHolder", ex, true);
            }


        }
        /// <summary>
        /// Looks up the note at the reported position in whichever list the current mode uses.
        /// </summary>
        void ItemView_Click(int position)
        {
            if (currentSegment == CorrespondenceNotesFrag.Session)
            {
                noteclicked.Invoke(sessionNote[position].NoteID, position, sessionNote[position].DateCreated);
            }
            else
            {
                noteclicked.Invoke(notes[position].NoteID, position, notes[position].DateCreated);
            }
        }
        /// <summary>
        /// Prefixes the title with the initials of the first and last words of the author name. For
        /// example, "First Middle Last" gives "F.L: title", a one-word name "Author" gives "A:
        /// title", and an empty or all-space name gives the bare title.
        /// </summary>
        string GetNoteTitle(INote currentNote)
        {
            // RemoveEmptyEntries drops the gaps left by repeated spaces, so every word has at
            // least one character for the [0] index below.
            var words = currentNote.AuthorName.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string noteTitle = string.Empty;
            if (words.Length > 0)
            {
                string initials = string.Empty;
                if (words.Length > 1)
                {
                    initials = string.Format("{0}.{1}", words[0][0], words[words.Length - 1][0]);
                }
                else
                {
                    initials = string.Format("{0}", words[0][0]);
                }
                noteTitle = string.Format("{0}: {1}", initials, currentNote.Title);
            }
            else
            {
                noteTitle = currentNote.Title;
            }
            return noteTitle;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row view itself.
            Android.Views.View itemView = Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.NoteRowLayout, parent, false);

            return new NotesRecyclerViewHolder(itemView, ItemView_Click);
        }

    }
}
