using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.NET_Activity
{
    /// <summary>
    /// The NET activity tab (or, with SelectionType.NetExemplar, the NET exemplar tab): the
    /// patient's activities (exemplars) of that sheet, a tap ticks or unticks one for the
    /// appointment; "Open Data Sheet" shows the sheet of the ticked ones in this tab's child
    /// container, whose Change Activity pops it. While it is open the flag IsFrag_NetChangeActivity
    /// (IsFrag_ExemplarDetailsTrial) is set, and the tab made anew shows it again. The exemplar tab
    /// also opens the template sheet (the exemplars of the patient's templates).
    /// </summary>
    public class NetSelectionFrag : BaseFragment
    {
        SelectionType selectionType;
        View view;
        CARDAppointment appointment;
        List<int> itemIDs;
        List<int> chosen;
        CheckListAdaptor adaptor;

        public NetSelectionFrag(SelectionType selectionType)
        {
            this.selectionType = selectionType;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            view = inflater.Inflate(Resource.Layout.Frag_NetSelection, container, false);
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            try
            {
                base.OnActivityCreated(savedInstanceState);
                appointment = ((FragmentMaster)Activity).getCARDAppointment();
                int patientID = appointment.PatientID;
                itemIDs = new List<int>();
                var names = new List<string>();
                if (selectionType == SelectionType.NetSD)
                    ListSDs(patientID, WorksheetType.NetSD, itemIDs, names);
                else
                {
                    foreach (var exemplar in SkillsbookRepository.GetPatientExemplars(patientID).Where(e => e.WorksheetType == WorksheetType.NetExemplar))
                    {
                        itemIDs.Add(exemplar.ExemplarID);
                        names.Add(Text(LessonClientManager.GetSDLocally(patientID, exemplar.QuestionID, WorksheetType.NetExemplar)) + ": " + Html.FromHtml(exemplar.NameHTML ?? ""));
                    }
                }
                chosen = LoadChosen();
                adaptor = new CheckListAdaptor(names, position => chosen.Contains(itemIDs[position]), Toggle);
                var list = view.FindViewById<RecyclerView>(Resource.Id.NETlstActivity);
                list.SetLayoutManager(new LinearLayoutManager(Activity));
                list.SetAdapter(adaptor);
                view.FindViewById<Button>(Resource.Id.btn_select_activity).Click += (sender, e) => ShowSheet();
                var template = view.FindViewById<Button>(Resource.Id.btn_select_examplars);
                template.Visibility = selectionType == SelectionType.NetExemplar ? ViewStates.Visible : ViewStates.Gone;
                template.Click += (sender, e) => ChildFragmentManager.BeginTransaction().Replace(Resource.Id.baseActivityContainerFrag, new NetExemplarWorksheetFrag(true)).AddToBackStack(null).Commit();

                if (ChildFragmentManager.BackStackEntryCount == 0 && AppPreferences.getInstance(Activity).getBoleanValue(SheetShownKey, false))
                    ShowSheet();
            }
            catch (Exception ex)
            {
                Log.WriteLine("NetSelectionFrag OnActivityCreated", ex);
            }
        }

        string SheetShownKey
        {
            get { return Resources.GetString(selectionType == SelectionType.NetSD ? Resource.String.IsFrag_NetChangeActivity : Resource.String.IsFrag_ExemplarDetailsTrial); }
        }

        /// <summary>
        /// The patient's activities (SDs) of a sheet, as "Lesson: SD" rows; the exemplar
        /// generalisation tab's chooser lists them too.
        /// </summary>
        internal static void ListSDs(int patientID, WorksheetType worksheetType, List<int> sdIDs, List<string> names)
        {
            foreach (var lesson in LessonClientManager.GetLessonsForPatientLocally(patientID, worksheetType))
                foreach (var sd in LessonClientManager.GetSDsForLessonLocally(patientID, lesson.LessonID, worksheetType))
                {
                    sdIDs.Add(sd.SDID);
                    names.Add(lesson.Name + ": " + Text(sd));
                }
        }

        static string Text(CARDPatientSD sd)
        {
            return sd == null ? "" : Html.FromHtml(sd.DisplayText).ToString();
        }

        List<int> LoadChosen()
        {
            return LessonClientManager.ReorderSelectedItemsList(LessonClientManager.GetSelectedItemsForAppointmentLocally(appointment.AppointmentID, selectionType)).Select(i => i.ItemID).ToList();
        }

        void Toggle(int position)
        {
            chosen = LoadChosen();
            if (!chosen.Remove(itemIDs[position]))
                chosen.Add(itemIDs[position]);
            LessonClientManager.UpdateSelectedItemsForAppointmentLocally(chosen, appointment.AppointmentID, selectionType);
            adaptor.NotifyDataSetChanged();
        }

        void ShowSheet()
        {
            AppPreferences.getInstance(Activity).setBoleanValue(SheetShownKey, true);
            Android.Support.V4.App.Fragment sheet;
            if (selectionType == SelectionType.NetSD)
                sheet = new NetActivityWorksheetFrag(SheetClosed);
            else
                sheet = new NetExemplarWorksheetFrag(false);
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.baseActivityContainerFrag, sheet).AddToBackStack(null).Commit();
        }

        /// <summary>
        /// The sheet reorders the ticked ones; the list shows them as they are now.
        /// </summary>
        void SheetClosed(int position)
        {
            chosen = LoadChosen();
            adaptor.NotifyDataSetChanged();
        }
    }
}
