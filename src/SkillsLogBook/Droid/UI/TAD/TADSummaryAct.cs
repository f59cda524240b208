/*
 * Builds a trial summary page for one exemplar and renders it in a WebView from a generated HTML
 * string. OnCreate resolves the exemplar against the appointment currently in progress and closes
 * the screen if either is missing. Summary collects every trial of the exemplar's activity on the
 * given sheet, not only this exemplar's, and groups them into appointments and sets. Set then
 * works out each set's shares of correct, incorrect, no-response and prompted trials. loadWebview
 * is public so the web view client can redraw the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Worksheet;

namespace SkillsLogBook.Droid.UI.TAD
{
    /// <summary>
    /// The trial summary of one exemplar (extras EXEMPLAR and WORKSHEETTYPE): TrialSummaryView in
    /// a WebView with every set of the exemplar's activity on that data sheet. The sets of the
    /// appointment in progress get an "Edit Set Note" link; RazorWebViewClient opens the set note
    /// popover for it and calls loadWebview after saving.
    /// </summary>
    [Activity(Label = "Trial Summary")]
    public class TADSummaryAct : Activity
    {
        WebView webView;
        CARDAppointment appointment;
        CARDPatientExemplar exemplar;
        WorksheetType worksheetType;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TADSummary);
            var rootView = FindViewById<RelativeLayout>(Resource.Id.TADSrootView);
            var txtcancel = FindViewById<TextView>(Resource.Id.TStxtcancel);
            webView = FindViewById<WebView>(Resource.Id.TADSwebviewload);
            txtcancel.Click += delegate { Finish(); };

            // Both values arrive as string extras; a missing one converts to 0 and a non-numeric
            // one throws.
            int exemplarID = Convert.ToInt32(Intent.GetStringExtra(Resources.GetString(Resource.String.EXEMPLAR)));
            worksheetType = (WorksheetType)Convert.ToInt32(Intent.GetStringExtra(Resources.GetString(Resource.String.WORKSHEETTYPE)));
            // The data sheets open this screen from a started appointment, whose set notes it edits.
            appointment = AppointmentClientManager.GetLastInProgressAppointment();
            // No appointment in progress, or no such exemplar for its patient, ends the screen
            // before the web view is set up.
            exemplar = appointment == null ? null : LessonClientManager.GetExemplarLocally(appointment.PatientID, exemplarID, worksheetType);
            if (exemplar == null)
            {
                Finish();
                return;
            }
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new RazorWebViewClient(this, rootView, worksheetType, txtcancel, exemplar.LessonID.ToString(), this, appointment));
            loadWebview();
        }

        public void loadWebview()
        {
            var page = new TrialSummaryView { Model = Summary() };
            // The asset base URL lets the generated page load files from the app's assets folder
            // by relative path.
            webView.LoadDataWithBaseURL("file:///android_asset/", page.GenerateString(), "text/html", "UTF-8", null);
        }

        /// <summary>
        /// The trials of the exemplar's activity on the data sheet, by appointment (newest first)
        /// and set; the exemplar is the set's target.
        /// </summary>
        TrialSummaryAnd Summary()
        {
            int patientID = appointment.PatientID;
            var sd = LessonClientManager.GetSDLocally(patientID, exemplar.QuestionID, worksheetType);
            var lesson = LessonClientManager.GetLessonLocally(exemplar.LessonID, patientID);
            // Therapist names by appointment ID; a session without an entry falls back to the
            // profile of its first trial's therapist.
            var names = SkillsbookRepository.GetLessonAppointments(patientID).ToDictionary(a => a.ID, a => a.TherapistName);
            // Trials are matched on the activity (SDID equals the exemplar's QuestionID), so
            // distractor and other target trials of that activity are included.
            var trials = SkillsbookRepository.GetPatientTrials(patientID).Where(t => t.WorksheetType == worksheetType && t.SDID == exemplar.QuestionID).ToList();
            // Each matched trial object is given the activity and its own exemplar's info for the
            // page; an exemplar no longer found leaves Exemplar null.
            foreach (var t in trials)
            {
                var e = LessonClientManager.GetExemplarLocally(patientID, t.ExemplarID, worksheetType);
                t.SD = sd;
                t.Exemplar = e == null ? null : ClientModelConverters.ToCARDExemplarInfo(e, t.UsageType, 0);
            }
            // Sessions are ranked by each appointment's earliest trial date, sets by ascending set
            // number and trials by trial number; trials from a Monday and a Tuesday appointment
            // put Tuesday's first.
            return new TrialSummaryAnd
            {
                TargetName = exemplar.NameHTML,
                TargetExemplarID = exemplar.ExemplarID,
                LessonName = lesson == null ? "" : lesson.Name,
                PatientName = appointment.PatientName,
                MasteryCriteria = LessonClientManager.GetMasteryCriteriaLocally(patientID, exemplar.QuestionID, worksheetType),
                WorksheetType = worksheetType,
                questionid = exemplar.QuestionID,
                Sessions = trials.GroupBy(t => t.AppointmentID).OrderByDescending(a => a.Min(t => t.DateCreated)).Select(a => new TrialSession
                {
                    AppointmentID = a.Key,
                    TherapistName = names.TryGetValue(a.Key, out string name) ? name : TherapistName(a.First()),
                    Date = a.Min(t => t.DateCreated).ToShortDateString(),
                    Sets = a.GroupBy(t => t.SetNumber).OrderBy(s => s.Key).Select(s => Set(a.Key, s.Key, s.OrderBy(t => t.TrialNumber).ToList())).ToList()
                }).ToList()
            };
        }

        static string TherapistName(CARDPatientTrial trial)
        {
            var profile = SkillsbookRepository.GetTherapistProfile(trial.TherapistID, trial.UserType);
            return profile == null ? "" : profile.Fullname;
        }

        /// <summary>
        /// trials is one set's trials and is never empty, as it comes from a grouping, so trials[0]
        /// supplies the set's trial type.
        /// </summary>
        TrialSet Set(int appointmentID, int setNumber, List<CARDPatientTrial> trials)
        {
            // Only trials on this exemplar count toward WasTargetShown and PercentTargetCorrect; a
            // set may hold none.
            var targets = trials.Where(t => t.ExemplarID == exemplar.ExemplarID).ToList();
            var note = LessonClientManager.GetTrialHistoryNote(appointmentID, setNumber, worksheetType);
            // Any prompted trial counts only toward PercentPrompt, whatever its response: of 10
            // trials with 6 unprompted correct, 2 unprompted incorrect and 2 prompted, the shares
            // are 0.6, 0.2, 0 and 0.2.
            return new TrialSet
            {
                SetNumber = setNumber,
                TrialType = trials[0].TrialType,
                PercentCorrect = Share(trials, t => t.Response == DiscreteTrialResponseType.Correct && t.CARDPromptID == 0),
                PercentIncorrect = Share(trials, t => t.Response == DiscreteTrialResponseType.Incorrect && t.CARDPromptID == 0),
                PercentNoResponse = Share(trials, t => t.Response == DiscreteTrialResponseType.NoResponse && t.CARDPromptID == 0),
                PercentPrompt = Share(trials, t => t.CARDPromptID != 0),
                WasTargetShown = targets.Count > 0,
                PercentTargetCorrect = Share(targets, t => t.Response == DiscreteTrialResponseType.Correct && t.CARDPromptID == 0),
                Note = note == null ? "" : note.Body ?? "",
                // The set note popover saves to the appointment in progress only.
                CanEditNote = appointmentID == appointment.AppointmentID,
                Trials = trials
            };
        }

        /// <summary>
        /// Returns a fraction from 0 to 1, not a percentage; an empty list gives 0 instead of
        /// dividing by zero, which matters for sets without target trials.
        /// </summary>
        static float Share(List<CARDPatientTrial> trials, Func<CARDPatientTrial, bool> counted)
        {
            return trials.Count == 0 ? 0 : (float)trials.Count(counted) / trials.Count;
        }
    }
}
