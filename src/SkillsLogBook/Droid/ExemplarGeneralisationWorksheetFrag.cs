/*
 * Builds one activity's exemplar generalisation sheet in two steps: OnCreateView inflates the
 * layout and keeps it in view, then OnActivityCreated reads the shared appointment from
 * FragmentMaster, sorts the matching exemplars and hands them, with the sheet's buttons, to
 * lstExemplarGeneralisationWorksheetAdaptor. The prompt buttons are wired last, and each forwards
 * its tap to that adaptor with a prompt detail built for this client. OnCreateView must run first,
 * because OnActivityCreated finds every control through the stored view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// The exemplar generalisation data sheet of one activity (SD), opened from the tab's chooser on
    /// the activity's FragmentManager: the client's exemplars of that activity and sheet, in the order
    /// last saved for the appointment, on lstExemplarGeneralisationWorksheetAdaptor (which starts a set
    /// as the sheet opens). A tap on a prompt button selects its prompt for the next trials, a second
    /// tap clears it.
    /// </summary>
    public class ExemplarGeneralisationWorksheetFrag : Android.App.Fragment
    {
        View view;
        /// <summary>
        /// The activity whose exemplars are listed; set only by the constructor and matched against
        /// each exemplar's QuestionID.
        /// </summary>
        readonly int sdID;

        public ExemplarGeneralisationWorksheetFrag(int sdID)
        {
            this.sdID = sdID;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Stored so that OnActivityCreated can look up the controls once the host activity is
            // ready.
            view = inflater.Inflate(Resource.Layout.Frag_ExemplarGeneralisationWorksheet, container, false);
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Assumes the host is a FragmentMaster; its shared appointment supplies the patient
            // and appointment ids used below.
            CARDAppointment appointment = ((FragmentMaster)Activity).getCARDAppointment();
            // Item ids from the appointment's locally saved NetExemplar selection, after
            // ReorderSelectedItemsList, become the list that ranks the exemplars.
            var order = LessonClientManager.ReorderSelectedItemsList(LessonClientManager.GetSelectedItemsForAppointmentLocally(appointment.AppointmentID, SelectionType.NetExemplar)).Select(i => i.ItemID).ToList();
            // Exemplars found in order sort by their index there; all others sort after them at
            // order.Count, then by ExemplarNumber. For example, with order [7, 3], exemplar 3
            // comes first, 7 second, and the unsaved ones follow by number. The index i in this
            // sorted list goes into ToCARDExemplarInfo.
            var exemplars = SkillsbookRepository.GetPatientExemplars(appointment.PatientID).Where(e => e.WorksheetType == WorksheetType.ExemplarGeneralization && e.QuestionID == sdID)
                .OrderBy(e => order.Contains(e.ExemplarID) ? order.IndexOf(e.ExemplarID) : order.Count).ThenBy(e => e.ExemplarNumber)
                .Select((e, i) => ClientModelConverters.ToCARDExemplarInfo(e, ExemplarUsageType.None, i)).ToList();

            // Maps each prompt type to its button, so the adaptor receives them in its parameter
            // order and the loop below can take each prompt id from the key.
            var prompts = new Dictionary<PromptType, Button>
            {
                { PromptType.Textual, view.FindViewById<Button>(Resource.Id.EGWbtnTextual) },
                { PromptType.FullPhysical, view.FindViewById<Button>(Resource.Id.EGWbtnFullyPhysical) },
                { PromptType.PartialPhysical, view.FindViewById<Button>(Resource.Id.EGWbtnPartialPhysical) },
                { PromptType.Echoic, view.FindViewById<Button>(Resource.Id.EGWbtnEchoic) },
                { PromptType.Directive, view.FindViewById<Button>(Resource.Id.EGWbtnDirective) },
                { PromptType.Model, view.FindViewById<Button>(Resource.Id.EGWbtnModel) },
                { PromptType.Gestural, view.FindViewById<Button>(Resource.Id.EGWbtnGestural) },
                { PromptType.Proximity, view.FindViewById<Button>(Resource.Id.EGWbtnProximity) },
                { PromptType.IndirectVerbal, view.FindViewById<Button>(Resource.Id.EGWbtnIndirectVerbal) },
                { PromptType.StimulusManipulation, view.FindViewById<Button>(Resource.Id.EGWbtnStimManipulate) }
            };
            // The adaptor takes its controls by position, so the prompt buttons must stay in the
            // order of its parameters.
            var adaptor = new lstExemplarGeneralisationWorksheetAdaptor(Activity, exemplars, null, appointment, view.FindViewById<RelativeLayout>(Resource.Id.EGWrootView), view.FindViewById<Button>(Resource.Id.EGWbtnUndo),
                prompts[PromptType.Textual], prompts[PromptType.FullPhysical], prompts[PromptType.PartialPhysical], prompts[PromptType.Echoic], prompts[PromptType.Directive],
                prompts[PromptType.Model], prompts[PromptType.Gestural], prompts[PromptType.Proximity], prompts[PromptType.IndirectVerbal], prompts[PromptType.StimulusManipulation],
                view.FindViewById<Button>(Resource.Id.EGWbtnStop), view.FindViewById<RelativeLayout>(Resource.Id.EGWRelChangeActivity), null, view.FindViewById<TextView>(Resource.Id.EGWlblTrialNumber));
            // The rows appear only once the adaptor is set on the list.
            view.FindViewById<ListView>(Resource.Id.EGWlstWorksheet).Adapter = adaptor;
            // The foreach variable is a fresh copy on each pass, so each handler keeps its own
            // prompt and button.
            foreach (var prompt in prompts)
            {
                // One detail is built per prompt and reused on every tap; PromptID is the numeric
                // value of the key.
                var detail = new CARDPromptDetail { PromptID = (int)prompt.Key, PatientID = appointment.PatientID, WorksheetType = WorksheetType.ExemplarGeneralization };
                // The tag under txtExemplarID is read when the button is tapped, not when the
                // handler is attached, so the tap gets whatever the adaptor has stored last.
                prompt.Value.Click += (s, e) => adaptor.ChangeTag(Convert.ToString(prompt.Value.GetTag(Resource.Id.txtExemplarID)), prompt.Value, detail);
            }
        }
    }
}
