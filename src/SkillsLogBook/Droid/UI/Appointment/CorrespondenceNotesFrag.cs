/*
 * Shows the notes tab of an appointment. Four segment buttons load correspondence, general, clinic
 * or session notes for the appointment's patient, with its scheduled start time passed to the
 * fetch, into one RecyclerView. Each load first records the chosen segment in currentSegment. When
 * the await finishes, the result is shown only if that segment is still chosen and the view still
 * exists. Clinic notes are also kept in clinicNotes, so that tapping one can render its page into
 * the WebView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Helpers;
using SkillsLogBook.Droid.UI.Note;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// The notes tab: the client's correspondence, general, clinic and session notes, one segment
    /// at a time; a tapped clinic note opens as its page.
    /// </summary>
    public class CorrespondenceNotesFrag : BaseFragment
    {
        /// <summary>
        /// The segments as NotesRecyclerAdaptor reads them: Session lists session notes, the
        /// others notes by title and body.
        /// </summary>
        internal const int Correspondence = 0, General = 1, Clinic = 2, Session = 3;

        RecyclerView listnotes;
        WebView webViewClinicNotes;
        NotesRecyclerAdaptor adaptor;
        /// <summary>
        /// Holds the last fetched clinic notes in list order, so NoteClicked can turn a tapped
        /// position into its note; it is replaced only by a clinic load.
        /// </summary>
        List<CARDClinicNote> clinicNotes = new List<CARDClinicNote>();
        /// <summary>
        /// Starts at 0, Correspondence, so the first display shows correspondence notes.
        /// </summary>
        int currentSegment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.correspondence_notes_frag, container, false);
            listnotes = view.FindViewById<RecyclerView>(Resource.Id.listnotes);
            webViewClinicNotes = view.FindViewById<WebView>(Resource.Id.webViewClinicNotes);
            listnotes.SetLayoutManager(new LinearLayoutManager(Activity));
            view.FindViewById<Button>(Resource.Id.btnCorresopndance).Click += (sender, e) => LoadNotesAsync(Correspondence);
            view.FindViewById<Button>(Resource.Id.btnGeneral).Click += (sender, e) => LoadNotesAsync(General);
            view.FindViewById<Button>(Resource.Id.btnClinicalNotes).Click += (sender, e) => LoadNotesAsync(Clinic);
            // The Task returned by LoadSessionAsync is not awaited here; errors inside it are
            // caught and logged in the method itself.
            view.FindViewById<Button>(Resource.Id.btnSession).Click += (sender, e) => LoadSessionAsync();
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Reloads whichever segment was last chosen, so the tab comes back on the same
            // segment.
            if (currentSegment == Session)
                LoadSessionAsync();
            else
                LoadNotesAsync(currentSegment);
        }

        CARDAppointment CurrentAppointment
        {
            // The host activity must be a FragmentMaster, otherwise this cast throws.
            get { return ((FragmentMaster)Activity).getCARDAppointment(); }
        }

        async void LoadNotesAsync(int segment)
        {
            // The segment is set before the await so that a later tap overrides it. If the user
            // taps Clinic and then General, the Clinic load that finishes later sees General and
            // drops its result.
            currentSegment = segment;
            // Any clinic page left open from an earlier tap is hidden at the start of every load.
            webViewClinicNotes.Visibility = ViewStates.Gone;
            var appointment = CurrentAppointment;
            List<INote> notes = new List<INote>();
            try
            {
                if (segment == Clinic)
                {
                    clinicNotes = await PatientNotesClientManager.GetClinicNotesForPatientAsync(appointment.PatientID, appointment.ScheduledStartTime);
                    notes = clinicNotes.Cast<INote>().ToList();
                }
                else if (segment == General)
                    notes = (await PatientNotesClientManager.GetGeneralNotesForPatientAsync(appointment.PatientID, appointment.ScheduledStartTime)).Cast<INote>().ToList();
                else
                    notes = (await PatientNotesClientManager.GetNotesForPatientAsync(appointment.PatientID, appointment.ScheduledStartTime)).Cast<INote>().ToList();
            }
            catch (Exception ex)
            {
                // A failed fetch is logged, and the list then shows the empty list rather than the
                // previous segment's notes.
                Log.WriteLine("CorrespondenceNotesFrag LoadNotesAsync", ex, false);
            }
            // View becomes null once the fragment's view is gone, and listnotes must not be
            // touched then.
            if (segment != currentSegment || View == null)
                return;
            // A new adaptor is built on each load, so any earlier selection is dropped.
            adaptor = new NotesRecyclerAdaptor(Activity, notes, segment, 0, -1, NoteClicked);
            listnotes.SetAdapter(adaptor);
        }

        /// <summary>
        /// Lists the client's session notes (again, after a signature).
        /// </summary>
        public async Task LoadSessionAsync()
        {
            currentSegment = Session;
            webViewClinicNotes.Visibility = ViewStates.Gone;
            var appointment = CurrentAppointment;
            List<CARDPatientNote> sessionNotes = new List<CARDPatientNote>();
            try
            {
                sessionNotes = await PatientNotesClientManager.GetSessionNotesForPatientAsync(appointment.PatientID, appointment.ScheduledStartTime);
            }
            catch (Exception ex)
            {
                Log.WriteLine("CorrespondenceNotesFrag LoadSessionAsync", ex, false);
            }
            // Same stale-result check as in LoadNotesAsync, for a segment change made during the
            // fetch.
            if (currentSegment != Session || View == null)
                return;
            adaptor = new NotesRecyclerAdaptor(Activity, sessionNotes, Session, 0, -1, NoteClicked);
            listnotes.SetAdapter(adaptor);
        }

        void NoteClicked(int noteID, int position, DateTime dateCreated)
        {
            // The selection lives on the adaptor; NotifyDataSetChanged redraws the rows so the
            // highlight moves.
            adaptor.SelectedNoteID = noteID;
            adaptor.SelectedPosition = position;
            adaptor.NotifyDataSetChanged();
            // The bounds check guards the clinicNotes index, because a click position of -1 or
            // past the list would throw.
            if (currentSegment == Clinic && position >= 0 && position < clinicNotes.Count)
            {
                var page = new ClinicNote { Model = clinicNotes[position] };
                // The base URL lets relative links in the generated HTML load from the app's
                // assets folder.
                webViewClinicNotes.LoadDataWithBaseURL("file:///android_asset/", page.GenerateString(), "text/html", "UTF-8", null);
                webViewClinicNotes.Visibility = ViewStates.Visible;
            }
        }
    }
}
