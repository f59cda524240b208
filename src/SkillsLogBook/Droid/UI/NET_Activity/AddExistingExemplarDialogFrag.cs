/*
 * Offers the patient's NET exemplars that the owner sheet is not showing, in a plain dialog list.
 * NewInstance must run first, since OnCreateDialog reads the context and owner it stores. A tap
 * appends that exemplar's ID to the appointment's stored selection for the regular or template
 * sheet, closes the dialog and has the owner refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Adaptors;

namespace SkillsLogBook.Droid.UI.NET_Activity
{
    /// <summary>
    /// Lists the patient's NET exemplars that the owner's sheet does not show; a tap adds that
    /// exemplar to the appointment's exemplars of the sheet (regular or template), closes the
    /// dialog and rebuilds the sheet. Cancel only closes it.
    /// </summary>
    public class AddExistingExemplarDialogFrag : Android.Support.V4.App.DialogFragment
    {
        Activity context;
        NetExemplarWorksheetFrag owner;
        bool isTemplateScreen;

        public AddExistingExemplarDialogFrag() { }

        public void NewInstance(Activity context, NetExemplarWorksheetFrag owner, RelativeLayout rootView, NetTrialWorksheet trialManager, bool isTemplateScreen)
        {
            this.context = context;
            this.owner = owner;
            this.isTemplateScreen = isTemplateScreen;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var appointment = ((FragmentMaster)context).getCARDAppointment();
            // IDs already in the owner's adapter are collected so the list leaves them out.
            var shown = new HashSet<int>(owner.Worksheetadapter.Exemplars.Select(e => e.ExemplarID));
            var exemplars = SkillsbookRepository.GetPatientExemplars(appointment.PatientID).Where(e => e.WorksheetType == WorksheetType.NetExemplar && !shown.Contains(e.ExemplarID)).ToList();

            var dialog = new Dialog(context);
            dialog.SetTitle(context.Resources.GetString(Resource.String.add_existing_exemplar));
            dialog.SetContentView(Resource.Layout.dialog_add_exemplar);
            var list = dialog.FindViewById<RecyclerView>(Resource.Id.lstExemplar);
            list.SetLayoutManager(new LinearLayoutManager(context));
            // Row names are built from exemplars in the same order, so the tapped position indexes
            // straight back into that list; HTML names are shown as plain text.
            list.SetAdapter(new CheckListAdaptor(exemplars.Select(e => Html.FromHtml(e.NameHTML ?? "").ToString()).ToList(), null, position => Add(appointment, exemplars[position])));
            dialog.FindViewById<Button>(Resource.Id.btnCancel).Click += (sender, e) => Dismiss();
            return dialog;
        }

        void Add(CARDAppointment appointment, CARDPatientExemplar exemplar)
        {
            // isTemplateScreen chooses which stored selection, template or regular, the exemplar
            // joins.
            var selectionType = isTemplateScreen ? SelectionType.NetExemplarTemplate : SelectionType.NetExemplar;
            // The stored selection is read, extended by one ID at its end and written back as a
            // whole list.
            var ids = LessonClientManager.GetSelectedItemsForAppointmentLocally(appointment.AppointmentID, selectionType).Select(i => i.ItemID).ToList();
            ids.Add(exemplar.ExemplarID);
            LessonClientManager.UpdateSelectedItemsForAppointmentLocally(ids, appointment.AppointmentID, selectionType);
            Dismiss();
            owner.refresh();
        }
    }
}
