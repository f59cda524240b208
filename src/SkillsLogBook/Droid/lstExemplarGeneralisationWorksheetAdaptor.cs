/*
 * Runs the list for the exemplar generalization worksheet: each row shows one exemplar with its
 * correct, no-response and incorrect counts and its chosen generalization types, and tapping a
 * count records a trial through the NetTrialWorksheet that the constructor creates. The adapter
 * also owns the page-level buttons passed to it (ten prompt buttons, start/stop, undo, change
 * activity) and keeps their look and enabled state in step through UpdateUI, which most actions
 * call after they change data. Popovers opened from a row show an info menu, set notes or lesson
 * instructions, or let the user pick generalization types into a static shared list. That list is
 * then copied onto one exemplar or onto all of them. Moving a row up or down rewrites PatternIndex
 * values and saves the new order locally as selected items for the appointment.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Core.Worksheets;
using CARD.Skillsbook.Model;
using PopOver;
using SkillsLogBook.Droid.UI.Helpers;
using SkillsLogBook.Droid.UI.TAD;
using Android.Content;
using System.Collections.Generic;
using Android.App;



namespace SkillsLogBook.Droid
{
    /// <summary>
    /// Serves string items to the list, acts as the click listener for each row's info and
    /// generalization icons, and implements the popover delegate so a closing popover clears
    /// CommonFunction.popoverView.
    /// </summary>
    public class lstExemplarGeneralisationWorksheetAdaptor : BaseAdapter<string>, View.IOnClickListener, PopoverView.PopoverViewDelegate
    {
        /// <summary>
        /// UpdateUI sets this to true when at least one exemplar has a selected generalization
        /// type. resetPageActiveInactive and EnableResponseBtns read it to decide whether the
        /// prompt buttons look and act enabled.
        /// </summary>
        bool enablePrompts = false;
        /// <summary>
        /// Holds the positions of lesson notes whose measured text runs past two lines.
        /// CalculateHeightOfRow fills it, it is handed to WorksheetNotesAdaptor, and it is cleared
        /// before each measuring pass.
        /// </summary>
        internal List<ListItemExpandPosition> int_positions_interval_text_see_more = new List<ListItemExpandPosition>();
        /// <summary>
        /// Because it is static, this selection is shared by every instance of the adapter and
        /// outlives each popover. lstgeneralizationTypes_ItemClick edits it, and the close and
        /// apply-to-all handlers give exemplars copies made with ToList rather than the shared list
        /// itself.
        /// </summary>
        public static List<CARDGeneralizationType> selectedGeneralizationTypesList = new List<CARDGeneralizationType>();

        /// <summary>
        /// Chooses which popover OnClick builds for the info icon: 0 is the menu, 1 the set notes
        /// and 3 the lesson instructions. Menu rows set it before calling OnClick again, and cases
        /// 1 and 3 put it back to 0.
        /// </summary>
        int popupview = 0;
        // declarations  

        private TrialLocationType? trialLocation;

        /// <summary>
        /// Set to true when a set ends, and to false when a set begins or a trial is recorded.
        /// </summary>
        public bool responsesEnabled;
        /// <summary>
        /// The prompt chosen through ChangeTag, or null when none is chosen. createTrial passes it,
        /// as it stands, with every trial it records.
        /// </summary>
        public CARDPromptDetail NETSDcurrentPrompt = null;
        /// <summary>
        /// Rows in display order. reorderExemplarInfoListAndRebind replaces this with a new list
        /// sorted by PatternIndex, so the positions GetView receives follow that order.
        /// </summary>
        private List<CARDExemplarInfo> items;
        /// <summary>
        /// Created in InitNetSdWorksheet during construction. Every count, trial, undo and set
        /// start or stop goes through it, so it must exist before GetView or UpdateUI run.
        /// </summary>
        private NetTrialWorksheet trialManager;
        /// <summary>
        /// The appointment given at construction; it supplies the patient, appointment and
        /// therapist IDs for every local lookup and save.
        /// </summary>
        private CARDAppointment currentAppointment;

        //UI refs  

        private RelativeLayout rootView;
        /// <summary>
        /// Rewritten by each UpdateUI call with the manager's current trial number.
        /// </summary>
        private TextView lblTrialNumber;
        /// <summary>
        /// The hosting activity. Several methods cast it to FragmentMaster to read the appointment,
        /// so it must be one.
        /// </summary>
        private Activity context;
        /// <summary>
        /// Overwritten by every GetView call with the generalization icon of the row just bound.
        /// OnClick compares only its Id, which is the same in every row because all rows inflate
        /// the same layout.
        /// </summary>
        ImageView btngeneral;
        /// <summary>
        /// The ten prompt buttons belong to the page. This adapter sets their labels in
        /// setPromptButtonCountsLabel, their colours in ResetBtns, ChangeTag and
        /// resetPageActiveInactive, their selection tags in SetBtnTags and ChangeTag, and their
        /// enabled state in EnableResponseBtns.
        /// </summary>
        Button btnTextual;
        Button btnFullyPhysical;
        Button btnPartialPhysical;
        Button btnEchoic;
        Button btnDirective;
        Button btnModel;
        Button btnGestural;
        Button btnProximity;
        Button btnIndirectVerbal;
        Button btnStimManipulate;
        /// <summary>
        /// Its text, "Start Set" or "Stop Set", is also read as state: resetPageActiveInactive
        /// picks its background from that text.
        /// </summary>
        private Button btnStartStop;
        /// <summary>
        /// Enabled after each recorded trial and disabled after an undo or a set start or stop, so
        /// it can be pressed once after each trial tap.
        /// </summary>
        private Button btnUndo;
        /// <summary>
        /// Leads back to the lesson screen; it is disabled while a set is running so the user
        /// cannot leave mid-set.
        /// </summary>
        private RelativeLayout RelChangeActivity;
        /// <summary>
        /// Adapters for the category list and the type list in the generalization popover. Both are
        /// redrawn after each change to the shared selection.
        /// </summary>
        private lstGeneralisationCategoryadaptor adptor;
        private lstGeneralisationTypeadaptor filteradptor;
        /// <summary>
        /// Types of the category tapped last, sorted by ID. Positions read from rows in the type
        /// list index into this list.
        /// </summary>
        private List<CARDGeneralizationType> generalizationTypesFiltered;
        /// <summary>
        /// Distinct categories of generalizationTypesList in first-seen order; pos indexes into it.
        /// </summary>
        private List<GeneralizationCategory> generalcategorylist;
        /// <summary>
        /// Index of the category row tapped last, read from that row's tag. The type click handler
        /// uses it to know which category's entry to replace.
        /// </summary>
        private int pos;
        /// <summary>
        /// All types for the patient and activity, except the one keyed by the exemplar whose
        /// popover is open. It is reloaded when a new type is saved.
        /// </summary>
        private List<CARDGeneralizationType> generalizationTypesList;
        /// <summary>
        /// The type list of the open generalization popover. OnClick assigns it before the category
        /// handler can run, and that handler fills it.
        /// </summary>
        private ListView lstgeneralizationTypes;
        /// <summary>
        /// The category a newly typed type is saved under. It is set when a category with types is
        /// tapped.
        /// </summary>
        private GeneralizationCategory genCategory;
        /// <summary>
        /// Shown only after a non-Stimulus category with at least one type is tapped. Tapping it
        /// switches the popover into add-new mode.
        /// </summary>
        private TextView txtNew;

        /// <summary>
        /// Stores the page views and hooks the undo, start/stop and change-activity clicks. It then
        /// calls InitNetSdWorksheet, which creates trialManager and starts a set at once, so the
        /// worksheet opens with a set running.
        /// </summary>
        public lstExemplarGeneralisationWorksheetAdaptor(Activity context, List<CARDExemplarInfo> exemplars, NetTrialWorksheet trialManager, CARDAppointment currentAppointment, RelativeLayout rootView, Button btnUndo, Button btnTextual, Button btnFullyPhysical, Button btnPartialPhysical, Button btnEchoic, Button btnDirective, Button btnModel, Button btnGestural, Button btnProximity, Button btnIndirectVerbal, Button btnStimManipulate, Button btnStartStop, RelativeLayout RelChangeActivity, TrialLocationType? trialLocation, TextView lblTrialNumber)
        {
            this.items = exemplars;
            this.rootView = rootView;
            this.lblTrialNumber = lblTrialNumber;
            this.RelChangeActivity = RelChangeActivity;
            this.context = context;
            this.btnTextual = btnTextual;
            this.btnFullyPhysical = btnFullyPhysical;
            this.btnPartialPhysical = btnPartialPhysical;
            this.btnEchoic = btnEchoic;
            this.btnDirective = btnDirective;
            this.btnModel = btnModel;
            this.btnGestural = btnGestural;
            this.btnProximity = btnProximity;
            this.btnIndirectVerbal = btnIndirectVerbal;
            this.btnStimManipulate = btnStimManipulate;
            this.btnStartStop = btnStartStop;
            this.btnUndo = btnUndo;
            this.currentAppointment = currentAppointment;
            this.trialLocation = trialLocation;

            btnUndo.Click += btnUndo_Click;
            btnStartStop.Click += btnStop_Click;

            this.RelChangeActivity.Click += btnChangeAct_Click;

            // This must come after every field is assigned, because it ends in UpdateUI, which
            // touches all the buttons and lblTrialNumber.
            InitNetSdWorksheet();
        }

        /// <summary>
        /// Paints the page buttons for three cases: appointment in progress with a running set and
        /// enablePrompts true, the same but with no exemplar holding a type, or no running set.
        /// Only backgrounds and the change-activity enabled flag change here. The prompt buttons'
        /// enabled state comes from EnableResponseBtns.
        /// </summary>
        public void resetPageActiveInactive()
        {

            // The appointment state is read through the hosting FragmentMaster, not the stored
            // currentAppointment.
            if (((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.InProgress && trialManager.TrialSetInProgress)
            {

                RelChangeActivity.Enabled = false;
                RelChangeActivity.SetBackgroundResource(Resource.Drawable.btn_inactive);
                if (enablePrompts)
                {
                    btnProximity.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnPartialPhysical.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnModel.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnIndirectVerbal.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnTextual.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnStimManipulate.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnGestural.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnDirective.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnEchoic.SetBackgroundResource(Resource.Drawable.btn_selector);
                    btnFullyPhysical.SetBackgroundResource(Resource.Drawable.btn_selector);

                }
                else
                {
                    btnProximity.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnPartialPhysical.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnModel.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnIndirectVerbal.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnTextual.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnStimManipulate.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnGestural.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnDirective.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnEchoic.SetBackgroundResource(Resource.Drawable.btn_inactive);
                    btnFullyPhysical.SetBackgroundResource(Resource.Drawable.btn_inactive);
                }
            }
            else
            {
                btnProximity.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnPartialPhysical.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnModel.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnIndirectVerbal.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnTextual.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnStimManipulate.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnGestural.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnDirective.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnEchoic.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnFullyPhysical.SetBackgroundResource(Resource.Drawable.btn_inactive);
                RelChangeActivity.Enabled = true;
                RelChangeActivity.SetBackgroundResource(Resource.Drawable.btn_selector);

                // Picks the stop or start look from the button's current text rather than from
                // trialManager, so callers set the text before this runs.
                if (btnStartStop.Text == "Stop Set")
                    btnStartStop.SetBackgroundResource(Resource.Drawable.btn_stop_selector);
                else
                    btnStartStop.SetBackgroundResource(Resource.Drawable.btn_start_selector);
            }
            // Undo is painted inactive in every case. The trial click handlers repaint it active
            // after they call UpdateUI, which ends here.
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_inactive);
        }

        /// <summary>
        /// The row ID is the position, not the exemplar ID.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns the exemplar's ToString. Rows are drawn by GetView, not from this string.
        /// </summary>
        public override string this[int position]
        {
            get { return items[position].ToString(); }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Binds one row: its counts come from trialManager, its name is parsed from HTML, a text
        /// line lists its generalization types, and tags and handlers are set on the arrows, the
        /// three response panels and the two icons. Any exception is logged and the view is
        /// returned as far as it was bound.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            try
            {


                // reuse an existing view, if one is available

                if (view == null)
                    // otherwise create a new one
                    view = context.LayoutInflater.Inflate(Resource.Layout.trial_worksheet_list_row, null);

                var btnup = view.FindViewById<ImageView>(Resource.Id.exemplarup);
                var btndown = view.FindViewById<ImageView>(Resource.Id.exemplardown);
                var btnInfo = view.FindViewById<ImageView>(Resource.Id.exemplardel);
                // Stored in the field and replaced on every bind; OnClick needs only its Id, which
                // is the same in every row.
                btngeneral = view.FindViewById<ImageView>(Resource.Id.exemplargeneral);

                var txtDefinition = view.FindViewById<TextView>(Resource.Id.exemplarhead);
                var txtExemplarName = view.FindViewById<TextView>(Resource.Id.exemplardefn);
                var txtGeneralizationType = view.FindViewById<TextView>(Resource.Id.txtexemplargen);
                var txtCorrect = view.FindViewById<TextView>(Resource.Id.correctcount);
                var txtNoResponse = view.FindViewById<TextView>(Resource.Id.noresponsecount);
                var txtIncorrect = view.FindViewById<TextView>(Resource.Id.incorrectcount);

                var LinCorrect = view.FindViewById<LinearLayout>(Resource.Id.teachCorrect);
                var LinNoResponse = view.FindViewById<LinearLayout>(Resource.Id.panelIndependentPrpmt);
                var LinIncorrect = view.FindViewById<LinearLayout>(Resource.Id.teachIncorrect);
                var LinearLayout1 = view.FindViewById<LinearLayout>(Resource.Id.linearLayout3);

                // The response panels are usable only when the appointment is in progress, a set
                // is running and this exemplar has at least one selected generalization type.
                bool isSeletedGeneralizationTypesPresent = ((currentAppointment.State == CARDAppointmentState.InProgress) && this.trialManager.TrialSetInProgress && items[position].SelectedGeneralizationTypes.Count > 0);
                // Counts are read from trialManager on every bind, so NotifyDataSetChanged after a
                // trial is enough to refresh them.
                int corrCount = trialManager.CalculateNumberResponses(items[position].ExemplarID, DiscreteTrialResponseType.Correct);
                int independentCount = trialManager.CalculateNumberResponses(items[position].ExemplarID, DiscreteTrialResponseType.NoResponse);
                int incorrectCount = trialManager.CalculateNumberResponses(items[position].ExemplarID, DiscreteTrialResponseType.Incorrect);
                txtExemplarName.SetText(Android.Text.Html.FromHtml(items[position].NameHTML), TextView.BufferType.Normal);

                txtDefinition.Text = "Activity: " + items[position].ExemplarID.ToString();

                txtCorrect.Text = Convert.ToString(corrCount);
                txtNoResponse.Text = Convert.ToString(independentCount);
                txtIncorrect.Text = Convert.ToString(incorrectCount);
                // Example: with a Stimulus type whose NameHTML is "A" followed by a type of
                // another category X named "B", the loop gives "Stimulus : A - X : B". Stimulus
                // entries use NameHTML and the others use Name, and both are set as plain text.
                txtGeneralizationType.Text = "";
                if (items[position].SelectedGeneralizationTypes.Count > 0)
                {
                    for (int i = 0; i < items[position].SelectedGeneralizationTypes.Count; i++)
                    {
                        if (items[position].SelectedGeneralizationTypes[i].GeneralizationCategory == GeneralizationCategory.Stimulus)
                            txtGeneralizationType.Text = txtGeneralizationType.Text + " - " + items[position].SelectedGeneralizationTypes[i].GeneralizationCategory.ToString() + " : " + items[position].SelectedGeneralizationTypes[i].NameHTML;
                        else
                            txtGeneralizationType.Text = txtGeneralizationType.Text + " - " + items[position].SelectedGeneralizationTypes[i].GeneralizationCategory.ToString() + " : " + items[position].SelectedGeneralizationTypes[i].Name;
                        // After the first pass the text holds only one entry, so the Replace
                        // strips its leading " - " separator.
                        if (i == 0)
                        {
                            txtGeneralizationType.Text = txtGeneralizationType.Text.Replace(" - ", "");
                        }
                    }
                }





                // The arrows carry the row position. The response panels carry the exemplar ID
                // under the txtcorrect key instead.
                btnup.SetTag(Resource.Id.txtExemplarID, position);
                btndown.SetTag(Resource.Id.txtExemplarID, position);
                // Recycled views keep the handlers from earlier binds. Removing before adding
                // leaves exactly one handler, so one tap moves a row once.
                btnup.Click -= btnUp_Click;
                btnup.Click += btnUp_Click;
                btndown.Click -= btnDown_Click;
                btndown.Click += btnDown_Click;

                LinCorrect.SetTag(Resource.Id.txtcorrect, items[position].ExemplarID);
                LinIncorrect.SetTag(Resource.Id.txtcorrect, items[position].ExemplarID);
                LinNoResponse.SetTag(Resource.Id.txtcorrect, items[position].ExemplarID);

                // Same remove-then-add pattern, so one tap on a panel records exactly one trial.
                LinCorrect.Click -= btnCorrect_Click;
                LinIncorrect.Click -= btnIncorrect_Click;
                LinNoResponse.Click -= btnNoResponse_Click;

                LinCorrect.Click += btnCorrect_Click;
                LinIncorrect.Click += btnIncorrect_Click;
                LinNoResponse.Click += btnNoResponse_Click;


                // enable/disable correct, incorrect and no response buttons
                if (isSeletedGeneralizationTypesPresent)
                {
                    LinCorrect.Enabled = true;
                    LinIncorrect.Enabled = true;
                    LinNoResponse.Enabled = true;
                    LinCorrect.SetBackgroundResource(Resource.Drawable.period_icon_shade_green);
                    LinIncorrect.SetBackgroundResource(Resource.Drawable.period_icon_shade_red);
                    LinNoResponse.SetBackgroundResource(Resource.Drawable.period_icon_shade_yellow);
                }
                else
                {
                    // The disabled look reuses the start, stop and inactive drawables.
                    LinCorrect.Enabled = false;
                    LinIncorrect.Enabled = false;
                    LinNoResponse.Enabled = false;
                    LinCorrect.SetBackgroundResource(Resource.Drawable.btn_start_selector);
                    LinIncorrect.SetBackgroundResource(Resource.Drawable.btn_stop_selector);
                    LinNoResponse.SetBackgroundResource(Resource.Drawable.btn_inactive_icon_shade_red);
                }


                // The info icon carries both the row position and the exemplar ID, and OnClick
                // reads both.
                btnInfo.SetTag(Resource.Id.txtExemplarID, position);
                btnInfo.SetTag(Resource.Id.txtcorrect, items[position].ExemplarID);
                btnInfo.SetOnClickListener(this);


                // The generalization icon gets its tags and listener only while the appointment,
                // read from FragmentMaster, is in progress.
                if (((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.InProgress)
                {
                    btngeneral.SetTag(Resource.Id.txtExemplarID, position);
                    btngeneral.SetTag(Resource.Id.txtcorrect, items[position].ExemplarID);
                    btngeneral.SetOnClickListener(this);
                }
            }
            catch (Exception e)
            {
                // The logged name is the fragment's, not this adapter's.
                CARD.Skillsbook.Core.Log.WriteLine("ExemplarGeneralisationWorksheetFrag::GetView", e, true);
            }

            return view;
        }


        /// <summary>
        /// Records an incorrect response for the exemplar on the tapped panel. It then refreshes
        /// the whole page and turns undo back on after UpdateUI has painted it inactive.
        /// </summary>
        private void btnIncorrect_Click(object sender, EventArgs e)
        {
            var p = sender as LinearLayout;
            // The txtcorrect tag holds the ExemplarID set in GetView.
            int exemplarID = Convert.ToInt32(p.GetTag(Resource.Id.txtcorrect));
            createTrial(exemplarID, DiscreteTrialResponseType.Incorrect, p.FindViewById<TextView>(Resource.Id.incorrectcount));
            // UpdateUI calls NotifyDataSetChanged, so the row's counts are read again from
            // trialManager.
            UpdateUI();
            btnUndo.Enabled = true;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_selector);
        }

        /// <summary>
        /// Same flow as the incorrect handler, recording a no-response trial.
        /// </summary>
        private void btnNoResponse_Click(object sender, EventArgs e)
        {
            var p = sender as LinearLayout;
            int exemplarID = Convert.ToInt32(p.GetTag(Resource.Id.txtcorrect));
            createTrial(exemplarID, DiscreteTrialResponseType.NoResponse, p.FindViewById<TextView>(Resource.Id.noresponsecount));
            UpdateUI();
            btnUndo.Enabled = true;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_selector);
        }

        /// <summary>
        /// Same flow as the incorrect handler, recording a correct trial.
        /// </summary>
        private void btnCorrect_Click(object sender, EventArgs e)
        {


            var p = sender as LinearLayout;
            int exemplarID = Convert.ToInt32(p.GetTag(Resource.Id.txtcorrect));
            createTrial(exemplarID, DiscreteTrialResponseType.Correct, p.FindViewById<TextView>(Resource.Id.correctcount));
            UpdateUI();
            btnUndo.Enabled = true;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_selector);
        }


        /// <summary>
        /// Looks up the exemplar locally for the patient, converts it to a CARDExemplarInfo, and
        /// finds its SD through the exemplar's QuestionID. trialManager then creates and saves the
        /// trial with NETSDcurrentPrompt, which may be null.
        /// </summary>
        private void createTrial(int ExemplarID, DiscreteTrialResponseType response, TextView txtcount)
        {

            CARDExemplarInfo exemplarInfo = new CARDExemplarInfo();
            CARDPatientExemplar exemplar = LessonClientManager.GetExemplarLocally(currentAppointment.PatientID, ExemplarID, WorksheetType.ExemplarGeneralization);
            exemplarInfo = CARD.Skillsbook.Core.ClientModelConverters.ToCARDExemplarInfo(exemplar, ExemplarUsageType.None, -1);
            CARDPatientSD activity = LessonClientManager.GetSDLocally(currentAppointment.PatientID, exemplar.QuestionID, WorksheetType.ExemplarGeneralization);

            // Uses the combined create-and-save call on trialManager; this method itself writes
            // nothing to storage.
            trialManager.CreateAndSaveExemplarGeneralizationOrNetExemplarTrial(activity, exemplarInfo, NETSDcurrentPrompt, response);

            // Undo is turned on here and again by each click handler after UpdateUI.
            responsesEnabled = false;
            btnUndo.Enabled = true;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_selector);
        }

        /// <summary>
        /// Reads the row position from the arrow's tag and moves that exemplar one place down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            var p = sender as ImageView;
            int position = Convert.ToInt32(p.GetTag(Resource.Id.txtExemplarID));
            changeSequence(items[position].ExemplarID, "Down");
        }

        /// <summary>
        /// Reads the row position from the arrow's tag and moves that exemplar one place up.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            var p = sender as ImageView;
            int position = Convert.ToInt32(p.GetTag(Resource.Id.txtExemplarID));
            changeSequence(items[position].ExemplarID, "Up");
        }

        /// <summary>
        /// Swaps PatternIndex with the neighbour, relying on each PatternIndex equalling the list
        /// position. Example: IDs 10, 20, 30 at indexes 0, 1, 2; "Up" on 20 sets its index to 0 and
        /// items[0] (ID 10) to 1, and sorting gives 20, 10, 30. Up on the first row or Down on the
        /// last changes nothing, but the order is still saved and the list rebound.
        /// </summary>
        public void changeSequence(int exemplarid, string swapdirection)
        {
            if (swapdirection == "Up")
            {
                foreach (var item in items.Where(its => its.ExemplarID == exemplarid))
                {
                    // The neighbour is read through items after the decrement, so it is the row
                    // now holding the moved row's new index.
                    if (item.PatternIndex > 0)
                    {
                        item.PatternIndex--;
                        items[Convert.ToInt32(item.PatternIndex)].PatternIndex++;
                    }

                }
            }
            else if (swapdirection == "Down")
            {
                foreach (var item in items.Where(its => its.ExemplarID == exemplarid))
                {
                    // The upper bound is Count - 1, so the last row cannot move down.
                    if (item.PatternIndex < items.Count - 1)
                    {
                        item.PatternIndex++;
                        items[Convert.ToInt32(item.PatternIndex)].PatternIndex--;
                    }
                }




            }
            // Sorts and saves before NotifyDataSetChanged, so the rows redraw in the new order.
            reorderExemplarInfoListAndRebind();
            NotifyDataSetChanged();

        }

        /// <summary>
        /// Replaces items with a copy sorted by PatternIndex. It then saves every exemplar's ID and
        /// PatternIndex as NetExemplar selected items for the appointment, so the saved order
        /// numbers match the displayed order.
        /// </summary>
        private void reorderExemplarInfoListAndRebind()
        {
            // OrderBy is stable, so two rows with the same PatternIndex keep their relative order.
            items = items.OrderBy(e => e.PatternIndex).ToList();

            List<CARDSelectedItem> orderNumList = new List<CARDSelectedItem>();
            foreach (CARDExemplarInfo itemExemplarInfo in items)
            {
                orderNumList.Add(new CARDSelectedItem()
                {
                    AppointmentID = currentAppointment.AppointmentID,
                    ItemID = itemExemplarInfo.ExemplarID,
                    OrderNumber = itemExemplarInfo.PatternIndex,
                    UserType = LoginClientManager.UserType,
                    SelectionType = SelectionType.NetExemplar
                });
            }

            // The whole list is sent each time, not only the two rows that swapped.
            LessonClientManager.UpdateSelectedItemsForAppointmentLocally(orderNumList, currentAppointment.AppointmentID, SelectionType.NetExemplar);
        }

        /// <summary>
        /// Handles both the info icon and the generalization icon. An open popover is dismissed
        /// first. When none is open, popupview returns to 0 so a fresh tap on the info icon shows
        /// the menu. When a menu row calls this again, the menu popover is still set, so popupview
        /// keeps the value that row chose.
        /// </summary>
        public void OnClick(View v)
        {
            // The txtcorrect tag holds the exemplar ID and the txtExemplarID tag holds the row
            // position.
            var exemplarId = Convert.ToInt32(v.GetTag(Resource.Id.txtcorrect));
            int position = Convert.ToInt32(v.GetTag(Resource.Id.txtExemplarID));

            // dissmissPopover does not change popupview, which is what lets a menu row pick the
            // next popover.
            if (CommonFunction.popoverView != null)
                CommonFunction.popoverView.dissmissPopover(true);
            else
            {
                popupview = 0;
            }

            // Compares IDs rather than instances, so the generalization icon of any row matches
            // btngeneral.
            if (v.Id != btngeneral.Id)
            {

                switch (popupview)
                {
                    // The menu popover has an "Info" header and three rows. Trials and
                    // instructions re-enter OnClick with popupview 1 or 3. The summary row starts
                    // TADSummaryAct with the exemplar ID, the worksheet type as its integer, and
                    // the txtcorrect tag again under the POS key.
                    case 0:
                        CommonFunction.popoverView = new PopoverView(context, Resource.Layout.popover_help);
                        // The integer resources give the width and height, and the first two
                        // returned values become the popover's content size.
                        List<int> point = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_help_width), context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_help_height), context);
                        CommonFunction.popoverView.setContentSizeForViewInPopover(new Point(point[0], point[1]));
                        CommonFunction.popoverView.showPopoverFromRectInViewGroup(this.rootView, PopoverView.getFrameForView(v), PopoverView.PopoverArrowDirectionLeft, true);
                        LinearLayout linTrialSummary = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.popup_layout_3);
                        LinearLayout linTrials = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.popup_layout_4);
                        LinearLayout linInstructions = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.popup_layout_2);
                        LinearLayout linSpinner = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.popup_spinner_layout);
                        LinearLayout linLayout6 = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.popup_layout_6);
                        TextView txtHeader = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtheader);
                        ImageView imgOpt = CommonFunction.popoverView.FindViewById<ImageView>(Resource.Id.imgoption);
                        txtHeader.Text = "Info";
                        imgOpt.SetImageResource(Resource.Drawable.icon_info);
                        // The spinner and the sixth layout are hidden; only the header and the
                        // three rows are shown.
                        linSpinner.Visibility = ViewStates.Gone;
                        linLayout6.Visibility = ViewStates.Gone;
                        // Each handler captures v, so re-entering OnClick anchors the next popover
                        // to the same icon.
                        linTrials.Click += (s, e) =>
                        {
                            popupview = 1;
                            OnClick(v);
                        };
                        linInstructions.Click += (s, e) =>
                        {
                            popupview = 3;
                            OnClick(v);
                        };
                        linTrialSummary.Click += (object s, EventArgs e) =>
                        {
                            Intent intent = new Intent(context, typeof(TADSummaryAct));
                            intent.PutExtra(context.Resources.GetString(Resource.String.EXEMPLAR), exemplarId.ToString());
                            // The POS extra is read from the txtcorrect tag, so it holds the
                            // exemplar ID.
                            intent.PutExtra(context.Resources.GetString(Resource.String.POS), Convert.ToString(v.GetTag(Resource.Id.txtcorrect)));
                            intent.PutExtra(context.Resources.GetString(Resource.String.WORKSHEETTYPE), Convert.ToString((int)WorksheetType.ExemplarGeneralization));
                            context.StartActivity(intent);
                            CommonFunction.popoverView.dissmissPopover(true);
                        };

                        break;
                    // Shows the notes for the current set number. The saved note body is filled
                    // in, supervisor lesson notes load asynchronously into the RecyclerView, and
                    // editing is turned off when no set is running.
                    case 1://Trials
                        CommonFunction.popoverView = new PopoverView(context, Resource.Layout.popover_trial_history);
                        List<int> point1 = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.popup_lesson_generalization_width), context.Resources.GetInteger(Resource.Integer.popup_lesson_generalization_height), context);
                        CommonFunction.popoverView.setContentSizeForViewInPopover(new Point(point1[0], point1[1]));
                        CommonFunction.popoverView.showPopoverFromRectInViewGroup(this.rootView, PopoverView.getFrameForView(v), PopoverView.PopoverArrowDirectionLeft, true);
                        TextView txtlessonheading = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.popup_trial_lesson_notes);
                        TextView txtSDResponseHeading = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.popup_trial_instructions);
                        TextView txtsessionnotehead = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.popup_trial_sessionnote_head);
                        TextView btncancel = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.popup_genaralization_btn_cancel);
                        TextView btn_save = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.popup_genaralization_btn_save);
                        EditText txtNotes = CommonFunction.popoverView.FindViewById<EditText>(Resource.Id.popup_trialdial_txt_notes);
                        TextView txtletternote = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtletternote);
                        RecyclerView lessonNotesList = CommonFunction.popoverView.FindViewById<RecyclerView>(Resource.Id.instr_responses_txt_response);
                        CARDPatientExemplar exemplar = LessonClientManager.GetExemplarLocally(currentAppointment.PatientID, exemplarId, WorksheetType.ExemplarGeneralization);
                        CARDPatientSD activity = LessonClientManager.GetSDLocally(currentAppointment.PatientID, exemplar.QuestionID, WorksheetType.ExemplarGeneralization);

                        // The note is looked up by appointment, set number and worksheet type, so
                        // every exemplar in the same set shares it.
                        CARDPatientTrialNote trialNote = LessonClientManager.GetTrialHistoryNote(currentAppointment.AppointmentID, trialManager.SetNumber, WorksheetType.ExemplarGeneralization);
                        txtsessionnotehead.Text = string.Format("Set {0} Notes", trialManager.SetNumber);

                        CARDPatientLesson lesson = LessonClientManager.GetLessonLocally(activity.LessonID, currentAppointment.PatientID);
                        // A lesson not found leaves the name empty, giving " Lesson Notes".
                        txtlessonheading.Text = string.Format("{0} Lesson Notes", lesson == null ? "" : lesson.Name);


                        txtSDResponseHeading.Visibility = ViewStates.Gone;

                        // This is not awaited, so the popover shows at once and the notes list
                        // fills once they are fetched and measured.
                        LoadSupervisorLessonNotesAsync(lessonNotesList, activity.LessonID, txtletternote);

                        if (trialNote != null)
                        {
                            txtNotes.Text = trialNote.Body;
                        }
                        // Without a running set the note is read-only: save is hidden and the text
                        // box is disabled.
                        if (!trialManager.TrialSetInProgress)
                        {
                            btn_save.Visibility = ViewStates.Invisible;
                            txtNotes.Enabled = false;
                        }

                        btncancel.Click += (s1, e1) =>
                        {
                            CommonFunction.popoverView.dissmissPopover(true);
                        };
                        btn_save.Click += (s1, e1) =>
                        {
                            // Reuses the found note's ID, or 0 when none was found. The date comes
                            // from DateTimeUtil, constrained to the appointment's date.
                            CARDPatientTrialNote trialnotetoadd = new CARDPatientTrialNote
                            {
                                ID = (trialNote != null ? trialNote.ID : 0),
                                DateCreated = DateTimeUtil.GetNowConstrained(currentAppointment.Date),
                                AppointmentID = currentAppointment.AppointmentID,
                                TherapistID = LoginClientManager.TherapistID,
                                PatientID = currentAppointment.PatientID,
                                Body = txtNotes.Text,
                                UserType = LoginClientManager.UserType,
                                SetNumber = trialManager.SetNumber,
                                WorksheetType = WorksheetType.ExemplarGeneralization
                            };

                            LessonClientManager.SaveTrialNoteLocally(trialnotetoadd);
                            CommonFunction.popoverView.dissmissPopover(true);
                        };

                        // Reset so the next tap on the info icon opens the menu again.
                        popupview = 0;
                        break;
                    // Shows the lesson's curriculum and name and the SD's instruction and response
                    // parsed from HTML.
                    case 3:
                        CommonFunction.popoverView = new PopoverView(context, Resource.Layout.popover_trial_ins_response);
                        List<int> point3 = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_initems_width), context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_initems_height), context);
                        CommonFunction.popoverView.setContentSizeForViewInPopover(new Point(point3[0], point3[1]));
                        CommonFunction.popoverView.showPopoverFromRectInViewGroup(this.rootView, PopoverView.getFrameForView(v), PopoverView.PopoverArrowDirectionLeft, true);
                        // This case finds the exemplar through the row-position tag and items,
                        // while case 1 uses the exemplar-ID tag.
                        exemplar = LessonClientManager.GetExemplarLocally(currentAppointment.PatientID, items[position].ExemplarID, WorksheetType.ExemplarGeneralization);
                        activity = LessonClientManager.GetSDLocally(currentAppointment.PatientID, exemplar.QuestionID, WorksheetType.ExemplarGeneralization);
                        CARDPatientLesson lesson2 = LessonClientManager.GetLessonLocally(exemplar.LessonID, currentAppointment.PatientID);

                        TextView txtlesson1 = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtlesson);
                        TextView txtlession_title1 = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtlesson_title);
                        TextView txtInstruction1 = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtinstuction);
                        TextView txtResponse1 = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtresponse);
                        txtlesson1.Text = Convert.ToString(lesson2.Curriculum);
                        txtlession_title1.Text = lesson2.Name;
                        txtInstruction1.SetText((Android.Text.Html.FromHtml(activity.NameHTML)), TextView.BufferType.Normal);
                        txtResponse1.SetText((Android.Text.Html.FromHtml(activity.ResponseHTML)), TextView.BufferType.Normal);
                        popupview = 0;
                        break;
                }
            }
            else
            {

                // Generalization popover: loads the types for the patient and SD, builds the
                // category list, and wires handlers for apply to all, close, header and add new.
                // The handlers are new closures on the newly created popover views each time it
                // opens.
                CommonFunction.popoverView = new PopoverView(context, Resource.Layout.popover_genaralization_types_info);
                List<int> location = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_types_list_width), context.Resources.GetInteger(Resource.Integer.popup_plan_generalization_types_list_height), context);
                CommonFunction.popoverView.setContentSizeForViewInPopover(new Point(location[0], location[1]));
                CommonFunction.popoverView.showPopoverFromRectInViewGroup(this.rootView, PopoverView.getFrameForView(v), PopoverView.PopoverArrowDirectionAny, true);
                TextView txthead = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtexemplarheading);
                TextView txtApplytoall = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtApplytoall);

                TextView txtclose = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtclose);
                txtNew = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.txtnew);
                ListView lstlistgen = CommonFunction.popoverView.FindViewById<ListView>(Resource.Id.gentype_lststyle);
                lstgeneralizationTypes = CommonFunction.popoverView.FindViewById<ListView>(Resource.Id.genspe_lststyle);
                LinearLayout txtGeneralizationTypeNew = CommonFunction.popoverView.FindViewById<LinearLayout>(Resource.Id.mainpan);
                TextView txtnewGenType = CommonFunction.popoverView.FindViewById<TextView>(Resource.Id.genspe_add_txt_text);
                lstlistgen.Visibility = ViewStates.Visible;
                txtNew.Visibility = ViewStates.Gone;

                CARDPatientExemplar exemplar = LessonClientManager.GetExemplarLocally(currentAppointment.PatientID, exemplarId, WorksheetType.ExemplarGeneralization);

                CARDPatientSD activity = LessonClientManager.GetSDLocally(currentAppointment.PatientID, exemplar.QuestionID, WorksheetType.ExemplarGeneralization);

                generalizationTypesList = LessonClientManager.GetGeneralizationTypesForPatient(currentAppointment.PatientID, activity.SDID);
                // Removes the type whose Key is this exemplar's own ID, so that type is not
                // offered in the lists.
                var item = generalizationTypesList.Find(t => t.Key == exemplar.ExemplarID);
                if (item != null)
                {
                    generalizationTypesList.Remove(item);
                }
                // A local captured by the handlers below. It is true while the popover is in
                // add-new mode, after txtNew was tapped.
                bool popover = false;





                #region Events

                // After confirmation, copies the shared selection onto every exemplar. For a
                // mastered exemplar whose own Stimulus type is selected, that entry is left out of
                // its copy and then appended back. Example: selection [S10, X], where S10 is the
                // Stimulus type keyed 10; mastered exemplar 10 gets [X], and the shared list
                // becomes [X, S10].
                txtApplytoall.Click += (object v3, EventArgs e3) =>
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(context);
                    builder.SetTitle(context.Resources.GetString(Resource.String.dialog_title_regency_of_apply_all));
                    builder.SetMessage(context.Resources.GetString(Resource.String.dialog_msg_regency_of_apply_all));
                    builder.SetPositiveButton("OK", delegate (object senderAlert, DialogClickEventArgs args)
                    {
                        // Every exemplar gets a separate copy from ToList.
                        foreach (CARDExemplarInfo exemplarInfo in items)
                        {
                            if (exemplarInfo.MasteryType == ExemplarMasteryType.Mastered)
                            {

                                // The type click handler keeps at most one entry per category, so
                                // SingleOrDefault finds at most one here.
                                var ownStimulusType = selectedGeneralizationTypesList.Where(t => t.Key == exemplarInfo.ExemplarID && t.GeneralizationCategory == GeneralizationCategory.Stimulus).SingleOrDefault();
                                if (ownStimulusType != null)
                                {
                                    int ownStimulusIndex = selectedGeneralizationTypesList.IndexOf(ownStimulusType);
                                    selectedGeneralizationTypesList.RemoveAt(ownStimulusIndex);
                                    // If removing the Stimulus entry leaves nothing, the
                                    // assignment is skipped and that exemplar keeps its previous
                                    // selection. Otherwise it gets a copy without that entry.
                                    if (selectedGeneralizationTypesList.Count() > 0)
                                    {
                                        exemplarInfo.SelectedGeneralizationTypes = selectedGeneralizationTypesList.ToList();

                                    }
                                    // Re-adding appends the entry, so its place in the shared list
                                    // moves to the end.
                                    selectedGeneralizationTypesList.Add(ownStimulusType);
                                }
                                else
                                {
                                    exemplarInfo.SelectedGeneralizationTypes = selectedGeneralizationTypesList.ToList();
                                }
                            }
                            else
                            {
                                // Exemplars that are not mastered get the full selection,
                                // including any Stimulus entry keyed by their own ID.
                                exemplarInfo.SelectedGeneralizationTypes = selectedGeneralizationTypesList.ToList();
                            }
                        }

                        // UpdateUI redraws the rows and recomputes enablePrompts from the new
                        // selections.
                        if (CommonFunction.popoverView != null)
                            CommonFunction.popoverView.dissmissPopover(true);
                        UpdateUI();
                    });
                    builder.SetNegativeButton("Cancel", delegate (object senderAlert, DialogClickEventArgs args) { });
                    builder.SetCancelable(true);

                    builder.Show();
                };

                // In add-new mode with text entered, saves a new type under genCategory for the
                // appointment, reloads and re-filters the type list, and leaves add-new mode while
                // the popover stays open. Empty text does nothing. Outside add-new mode, it
                // applies the selection to this exemplar, closes the popover and refreshes the
                // page.
                txtclose.Click += (object v2, EventArgs e2) =>
                {
                    if (popover)
                    {
                        // The PatientID and AppointmentID for the save come from FragmentMaster.
                        if (txtnewGenType.Text != string.Empty)
                        {
                            LessonClientManager.SaveNewGeneralizationType(((FragmentMaster)context).getCARDAppointment().PatientID, genCategory, txtnewGenType.Text, ((FragmentMaster)context).getCARDAppointment().AppointmentID);
                            // Reloads from storage so the new type appears, then filters by
                            // genCategory and sorts by ID like the category handler.
                            generalizationTypesList = LessonClientManager.GetGeneralizationTypesForPatient(currentAppointment.PatientID, activity.SDID);
                            generalizationTypesFiltered = generalizationTypesList.Where(g => g.GeneralizationCategory == genCategory).OrderBy(g => g.ID).ToList();
                            filteradptor = new lstGeneralisationTypeadaptor(context, generalizationTypesFiltered);
                            lstgeneralizationTypes.Adapter = filteradptor;
                            popover = false;
                            txtApplytoall.Visibility = ViewStates.Visible;
                            txtGeneralizationTypeNew.Visibility = ViewStates.Visible;
                            txtnewGenType.Visibility = ViewStates.Gone;
                            txtnewGenType.Text = "";
                        }
                    }
                    else
                    {
                        // Gives the exemplar this popover was opened for a copy of the static
                        // selection list, so later taps for another exemplar leave it unchanged.
                        items[position].SelectedGeneralizationTypes = selectedGeneralizationTypesList.ToList();
                        if (CommonFunction.popoverView != null)
                            CommonFunction.popoverView.dissmissPopover(true);
                        UpdateUI();
                    }
                };

                // The header acts as "back": it leaves add-new mode when in it, and otherwise
                // closes the popover.
                txthead.Click += (object v1, EventArgs e1) =>
                {
                    if (popover)
                    {
                        popover = false;
                        txtnewGenType.Visibility = ViewStates.Gone;
                        txtApplytoall.Visibility = ViewStates.Visible;
                        txtGeneralizationTypeNew.Visibility = ViewStates.Visible;
                    }
                    else
                        CommonFunction.popoverView.dissmissPopover(true);
                };

                // Enters add-new mode: hides apply to all and the type panel, and shows the text
                // box for the new name.
                txtNew.Click += (object vv, EventArgs ee) =>
                {
                    popover = true;
                    txtApplytoall.Visibility = ViewStates.Invisible;
                    txtGeneralizationTypeNew.Visibility = ViewStates.Gone;
                    txtnewGenType.Visibility = ViewStates.Visible;
                };

                #endregion

                // Distinct keeps first-seen order, so category positions follow the order of
                // generalizationTypesList.
                generalcategorylist = generalizationTypesList.Select(g => g.GeneralizationCategory).Distinct().ToList();

                adptor = new lstGeneralisationCategoryadaptor(context, generalcategorylist);

                lstlistgen.Adapter = adptor;

                // Subscribed on the popover's own new lists, so each opening has one handler per
                // list.
                lstgeneralizationTypes.ItemClick += lstgeneralizationTypes_ItemClick;

                lstlistgen.ItemClick += lstGeneralisationCategory_ItemClick;

            }
        }

        /// <summary>
        /// Shows the types of the tapped category sorted by ID, or hides the type list and txtNew
        /// when it has none. Stimulus types can be picked but not added here, because txtNew is
        /// hidden for that category.
        /// </summary>
        private void lstGeneralisationCategory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The category index comes from the row view's tag rather than from e.Position.
            this.pos = Convert.ToInt32(e.View.GetTag(Resource.Id.txtExemplarID));
            generalizationTypesFiltered = generalizationTypesList.Where(g => g.GeneralizationCategory == generalcategorylist[pos]).OrderBy(g => g.ID).ToList();
            if (generalizationTypesFiltered.Count > 0)
            {
                // genCategory and filteradptor are set here, before txtNew is shown. So the
                // add-new path in the close handler never runs without them.
                this.genCategory = generalcategorylist[pos];
                filteradptor = new lstGeneralisationTypeadaptor(context, generalizationTypesFiltered);
                lstgeneralizationTypes.Adapter = filteradptor;
                txtNew.Visibility = ViewStates.Visible;
                lstgeneralizationTypes.Visibility = ViewStates.Visible;
                // This runs after txtNew was made visible, so Stimulus ends with it hidden.
                if (generalcategorylist[pos] == GeneralizationCategory.Stimulus)
                    txtNew.Visibility = ViewStates.Gone;
            }
            else
            {
                // Invisible keeps the layout space, unlike Gone.
                txtNew.Visibility = ViewStates.Invisible;
                lstgeneralizationTypes.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Keeps at most one selected type per category. Tapping the selected type removes it;
        /// tapping another type in the same category replaces it. Example: A is selected in
        /// category C; tapping A removes it and findKey equals A's Key, so nothing is added.
        /// Tapping B removes A and adds B.
        /// </summary>
        private void lstgeneralizationTypes_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            int position = Convert.ToInt32(e.View.GetTag(Resource.Id.txtExemplarID));
            // Types are matched by category and Key, not by object identity, so entries from a
            // reloaded list still match.
            var findGeneralizationType = selectedGeneralizationTypesList.Find(g => g.GeneralizationCategory == generalcategorylist[pos]);

            int findKey = 0;
            if (findGeneralizationType != null)
            {

                if (selectedGeneralizationTypesList.Contains(findGeneralizationType))
                {
                    selectedGeneralizationTypesList.Remove(findGeneralizationType);
                    findKey = findGeneralizationType.Key;
                }
            }



            // findKey stays 0 when the category had no selected entry, so the tapped type is
            // added.
            if (findKey != generalizationTypesFiltered[position].Key)
            {
                selectedGeneralizationTypesList.Add(generalizationTypesFiltered[position]);
            }

            // Both adapters are told to redraw after the shared selection changes.
            adptor.NotifyDataSetChanged();

            filteradptor.NotifyDataSetChanged();
        }

        /// <summary>
        /// Awaits the notes, resets the measuring state, and starts measuring at the first note.
        /// Failures while fetching or measuring synchronously are logged.
        /// </summary>
        private async void LoadSupervisorLessonNotesAsync(RecyclerView lessonNotesList, int lessonID, TextView temptxtlessonnote)
        {
            try
            {
                Task<List<CARDPatientLessonNote>> notesTask = LessonClientManager.GetPatientLessonNotesAsync(lessonID, currentAppointment.PatientID);
                List<CARDPatientLessonNote> notes = await notesTask;

                // Each opening measures its notes anew, from the first.
                FirstListCount = 0;
                // Cleared so positions from an earlier opening are not mixed with these notes.
                int_positions_interval_text_see_more.Clear();
                CalculateHeightOfRow(notes, lessonNotesList, temptxtlessonnote);

            }
            catch (Exception e)
            {
                CARD.Skillsbook.Core.Log.WriteLine("LoadSupervisorLessonNotesAsync", e, true);
            }
        }
        /// <summary>
        /// Index of the note being measured; each posted step of CalculateHeightOfRow advances it.
        /// </summary>
        int FirstListCount = 0;
        /// <summary>
        /// Measures notes one at a time in a temporary TextView. Each step shows a note, then posts
        /// a step 10 ms later so layout has given the view a height. It counts lines as height
        /// divided by rounded text size, records notes over two lines, and calls itself for the
        /// next note. After the last note, or at once for an empty list, it hides the view and
        /// binds WorksheetNotesAdaptor.
        /// </summary>
        private void CalculateHeightOfRow(List<CARDPatientLessonNote> notes, RecyclerView lessonNotesList, TextView temptxtlessonnote)
        {
            if (FirstListCount < notes.Count)
            {
                temptxtlessonnote.Visibility = ViewStates.Visible;
                int lineCount = 0;

                // Prefixes a star for pinned notes, and formats the date and body as HTML in
                // legacy mode before converting to a string.
                temptxtlessonnote.SetText(((notes[FirstListCount].IsPinned ? "★" : "") + Android.Text.Html.FromHtml(string.Format("{0} - {1}", notes[FirstListCount].DateCreated.ToShortDateString(), notes[FirstListCount].Body), FromHtmlOptions.ModeLegacy)).ToString(), TextView.BufferType.Normal);
                Handler handler = new Handler();
                Action runnable = () =>
                {
                    // Example: text size 28.4 rounds to 28; a height of 90 gives 90 / 28 = 3 lines
                    // by integer division, so the note is recorded.
                    int lineHeight = (int)Math.Round(temptxtlessonnote.TextSize);
                    int height = temptxtlessonnote.Height;

                    lineCount = height / lineHeight;

                    // Notes of one or two measured lines are not recorded.
                    if (lineCount > 2)
                    {
                        var item = new ListItemExpandPosition();
                        item.ItemPosition = FirstListCount;
                        item.IsExpand = false;
                        int_positions_interval_text_see_more.Add(item);
                    }
                    ++FirstListCount;
                    CalculateHeightOfRow(notes, lessonNotesList, temptxtlessonnote);
                };

                // The next note is set only inside the posted action, so the notes are measured
                // strictly in order.
                handler.PostDelayed(runnable, 10);

            }
            else
            {
                // The temporary view is hidden only after every note is measured, and the list is
                // bound with the recorded positions.
                temptxtlessonnote.Visibility = ViewStates.Gone;
                WorksheetNotesAdaptor adapter = new WorksheetNotesAdaptor(int_positions_interval_text_see_more, notes);
                LinearLayoutManager layoutManager = new LinearLayoutManager(context);
                lessonNotesList.SetLayoutManager(layoutManager);
                lessonNotesList.SetAdapter(adapter);
            }
        }
        /// <summary>
        /// Marks all ten prompt buttons as unselected by storing the Worksheet_btntag string under
        /// the txtExemplarID key. ChangeTag compares a button's tag with this string to toggle it.
        /// </summary>
        public void SetBtnTags()
        {
            btnProximity.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnPartialPhysical.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnEchoic.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnModel.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnIndirectVerbal.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnTextual.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnStimManipulate.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnGestural.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnDirective.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));
            btnFullyPhysical.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));

        }

        /// <summary>
        /// Toggles one prompt button from the tag the caller passes. An unselected button turns
        /// red, becomes NETSDcurrentPrompt and is tagged "select". Any other tag restores the
        /// default look, clears NETSDcurrentPrompt and resets the tag. Errors, such as an
        /// unparsable colour string, are logged.
        /// </summary>
        public void ChangeTag(string tag, Button btntoChange, CARDPromptDetail selecttype)
        {

            try
            {
                // The tag is compared with the resource string, not read from the button, so the
                // caller must pass the button's current tag.
                if (tag == context.Resources.GetString(Resource.String.Worksheet_btntag))
                {
                    btntoChange.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.card_red_textcolour)));
                    btntoChange.SetBackgroundResource(Resource.Drawable.period_icon_red);
                    NETSDcurrentPrompt = selecttype;
                    btntoChange.SetTag(Resource.Id.txtExemplarID, "select");

                }
                else
                {
                    btntoChange.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
                    btntoChange.SetBackgroundResource(Resource.Drawable.btn_selector);
                    NETSDcurrentPrompt = null;
                    btntoChange.SetTag(Resource.Id.txtExemplarID, context.Resources.GetString(Resource.String.Worksheet_btntag));

                }
            }
            catch (Exception e)
            {
                CARD.Skillsbook.Core.Log.WriteLine("ExemplarGeneralisationWorksheetFrag::ChangeTag", e, true);
            }
        }


        /// <summary>
        /// Restores the default text colour and background on every prompt button. UpdateUI calls
        /// this and then SetBtnTags, so each refresh clears any selected look and tag.
        /// </summary>
        public void ResetBtns()
        {
            btnProximity.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnProximity.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnPartialPhysical.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnPartialPhysical.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnModel.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnModel.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnIndirectVerbal.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnIndirectVerbal.SetBackgroundResource(Resource.Drawable.btn_selector);

            btnTextual.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnTextual.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnStimManipulate.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnStimManipulate.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnGestural.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnGestural.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnDirective.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnDirective.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnEchoic.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnEchoic.SetBackgroundResource(Resource.Drawable.btn_selector);
            btnFullyPhysical.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnFullyPhysical.SetBackgroundResource(Resource.Drawable.btn_selector);

            btnFullyPhysical.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.Worksheet_btntag_col)));
            btnFullyPhysical.SetBackgroundResource(Resource.Drawable.btn_selector);

        }
        /// <summary>
        /// Enables the prompt buttons only when the appointment is in progress, a set is running
        /// and enablePrompts is true; otherwise it disables all ten. enablePrompts is recomputed
        /// only in UpdateUI.
        /// </summary>
        public void EnableResponseBtns()
        {


            // Reads the appointment through FragmentMaster, like resetPageActiveInactive.
            if (((FragmentMaster)context).getCARDAppointment().State == CARDAppointmentState.InProgress && trialManager.TrialSetInProgress && enablePrompts)
            {
                btnProximity.Enabled = true;
                btnPartialPhysical.Enabled = true;
                btnEchoic.Enabled = true;
                btnModel.Enabled = true;
                btnIndirectVerbal.Enabled = true;
                btnTextual.Enabled = true;
                btnStimManipulate.Enabled = true;
                btnGestural.Enabled = true;
                btnDirective.Enabled = true;

                btnFullyPhysical.Enabled = true;
            }
            else
            {
                btnProximity.Enabled = false;
                btnPartialPhysical.Enabled = false;
                btnEchoic.Enabled = false;
                btnModel.Enabled = false;
                btnIndirectVerbal.Enabled = false;
                btnTextual.Enabled = false;
                btnStimManipulate.Enabled = false;
                btnGestural.Enabled = false;
                btnDirective.Enabled = false;
                btnFullyPhysical.Enabled = false;
            }

        }
        /// <summary>
        /// For each prompt type returned for this worksheet type, writes the button label as HTML
        /// with the name in one paragraph and the count from trialManager in the next. Example:
        /// Model with three prompts shows "Model" above " 3". Types not returned keep their earlier
        /// labels.
        /// </summary>
        public void setPromptButtonCountsLabel()
        {
            // The order of the returned list does not matter; each type writes only its own
            // button.
            List<PromptType> prompts = LessonClientManager.GetPrompts(WorksheetType.ExemplarGeneralization);

            string htmlStr = null;
            foreach (PromptType prompt in prompts)
            {
                int count = trialManager.CalculateNumberPrompts(prompt);
                switch (prompt)
                {
                    case PromptType.FullPhysical:
                        htmlStr = "<html><body><p><font>Full Physical</font></p><p><font> " + count.ToString() + "</font></p> </body></html>";
                        btnFullyPhysical.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.PartialPhysical:
                        htmlStr = "<html><body><p><font >Partial Physical</font></p><p><font  > " + count.ToString() + "</font></p> </body></html>";
                        btnPartialPhysical.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.Echoic:
                        htmlStr = "<html><body><p><font >Echoic</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnEchoic.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        // Only the Echoic button has all caps turned off here.
                        btnEchoic.SetAllCaps(false);
                        break;
                    case PromptType.Directive:
                        htmlStr = "<html><body><p><font >Directive</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnDirective.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.Model:
                        htmlStr = "<html><body><p><font >Model</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnModel.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.Gestural:
                        htmlStr = "<html><body><p><font >Gestural</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnGestural.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.Proximity:
                        htmlStr = "<html><body><p><font >Proximity</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnProximity.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;

                    case PromptType.IndirectVerbal:
                        htmlStr = "<html><body><p><font >Indirect Verbal</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnIndirectVerbal.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.StimulusManipulation:
                        htmlStr = "<html><body><p><font >Stim Manipulate</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnStimManipulate.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                    case PromptType.Textual:
                        htmlStr = "<html><body><p><font >Textual</font></p><p><font > " + count.ToString() + "</font></p> </body></html>";
                        btnTextual.SetText(Android.Text.Html.FromHtml(htmlStr.Replace("\n", "<br />")), TextView.BufferType.Normal);
                        break;
                }
            }

        }

        /// <summary>
        /// Refreshes everything that depends on the data, in an order the methods need.
        /// enablePrompts is set first because EnableResponseBtns and resetPageActiveInactive read
        /// it. ResetBtns runs before resetPageActiveInactive, so the latter's inactive backgrounds
        /// win. NotifyDataSetChanged rebinds the rows so their counts are read again.
        /// </summary>
        public void UpdateUI()
        {

            // Any single exemplar with a type is enough to turn prompts on for the whole page.
            CARDExemplarInfo _item = items.Where(g => g.SelectedGeneralizationTypes.Count > 0).FirstOrDefault();

            if (_item == null)
                enablePrompts = false;
            else
                enablePrompts = true;

            // This order clears the selected-prompt look and tags before the enabled state is
            // applied.
            ResetBtns();
            SetBtnTags();
            EnableResponseBtns();
            setPromptButtonCountsLabel();
            NotifyDataSetChanged();
            // This runs last among the painting calls, so it leaves undo inactive; callers repaint
            // undo afterwards when needed.
            resetPageActiveInactive();
            // The label text comes from trialManager's TrialNumber at the time of each refresh.
            lblTrialNumber.Text = string.Format("Trial {0}", trialManager.TrialNumber);
        }

        /// <summary>
        /// In one transaction, removes the worksheet fragment found by its tag and shows the lesson
        /// fragment.
        /// </summary>
        private void btnChangeAct_Click(object sender, EventArgs e)
        {
            FragmentTransaction ft = context.FragmentManager.BeginTransaction();
            Fragment lessonFrag = context.FragmentManager.FindFragmentByTag(context.Resources.GetString(Resource.String.LESSON));
            Fragment worksheetFrag = context.FragmentManager.FindFragmentByTag(context.Resources.GetString(Resource.String.NET_EXEMPLAR_VIEW_TAG));
            ft.Remove(worksheetFrag);
            ft.Show(lessonFrag);
            ft.Commit();
        }

        /// <summary>
        /// Starts or stops a set only while the appointment is in progress; otherwise it shows a
        /// not-started dialog.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {

            if (currentAppointment.State == CARDAppointmentState.InProgress)
                TrialStartStop();
            else
                DialogManager.getInstance().positiveButtonDialog(context, context.Resources.GetString(Resource.String.info_worksheet_not_started_title), context.Resources.GetString(Resource.String.info_worksheet_not_started_msg), true, null);
        }

        /// <summary>
        /// Toggles the set. Ending calls EndTrials, sets "Start Set" and a green button; beginning
        /// calls BeginTrials, sets "Stop Set" and a red button. The text is set before UpdateUI
        /// because resetPageActiveInactive reads it. The background set afterwards overrides the
        /// one UpdateUI painted.
        /// </summary>
        public void TrialStartStop()
        {

            if (trialManager.TrialSetInProgress)
            {
                // The text must change before UpdateUI, since resetPageActiveInactive chooses the
                // start/stop look from it.
                btnStartStop.Text = "Start Set";
                trialManager.EndTrials();
                responsesEnabled = true;
                UpdateUI();
                EnableResponseBtns();


                RelChangeActivity.Enabled = true;
                RelChangeActivity.SetBackgroundResource(Resource.Drawable.btn_selector);
                // Set after UpdateUI so this colour wins over the selector resetPageActiveInactive
                // applied.
                btnStartStop.SetBackgroundResource(Resource.Drawable.period_icon_shade_green);
            }
            else
            {
                btnStartStop.Text = "Stop Set";
                trialManager.BeginTrials();
                responsesEnabled = false;
                UpdateUI();
                EnableResponseBtns();
                RelChangeActivity.Enabled = false;
                RelChangeActivity.SetBackgroundResource(Resource.Drawable.btn_inactive);
                btnStartStop.SetBackgroundResource(Resource.Drawable.period_icon_shade_red);
            }

            // No trial from the new or finished set can be undone from here until another trial is
            // recorded.
            btnUndo.Enabled = false;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_inactive);

        }

        /// <summary>
        /// Has trialManager undo a trial, refreshes counts and buttons, and disables undo until the
        /// next trial tap.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            trialManager.UndoTrial();
            UpdateUI();

            btnUndo.Enabled = false;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_inactive);
        }

        private void UndoTrial(object sender, EventArgs e)
        {
            trialManager.UndoTrial();
        }


        /// <summary>
        /// Creates trialManager for the appointment and worksheet type and wires its events: undo
        /// removes the trial locally, an added trial is saved locally, set numbers come from local
        /// storage, and non-empty messages appear in a dialog. It then begins a set right away and
        /// paints the running-set state.
        /// </summary>
        private void InitNetSdWorksheet()
        {
            trialManager = new NetTrialWorksheet(currentAppointment.TherapistID, currentAppointment.PatientID, currentAppointment.AppointmentID, currentAppointment.Date, currentAppointment.UserType, WorksheetType.ExemplarGeneralization);
            // Handlers are attached before BeginTrials, so any event it raises is handled.
            trialManager.TrialUndo += RemoveTrial;
            trialManager.TrialAdded += SaveTrial;
            trialManager.NextSetNumberNeeded += GetNextTrialSetNumber;
            // Empty or null messages are ignored rather than shown as blank dialogs.
            trialManager.MessageSent += delegate (string message)
            {
                if (!String.IsNullOrEmpty(message))
                {
                    DialogManager.getInstance().positiveButtonDialog(context, "Message", message, true, null);
                }
            };

            // This mirrors the begin branch of TrialStartStop, so the page opens in the
            // running-set state.
            btnStartStop.Text = "Stop Set";
            trialManager.BeginTrials();
            responsesEnabled = false;
            EnableResponseBtns();
            RelChangeActivity.Enabled = false;
            RelChangeActivity.SetBackgroundResource(Resource.Drawable.btn_inactive);
            btnUndo.Enabled = false;
            btnUndo.SetBackgroundResource(Resource.Drawable.btn_inactive);
            btnStartStop.SetBackgroundResource(Resource.Drawable.period_icon_shade_red);

            UpdateUI();
        }

        /// <summary>
        /// Stamps the trial with the location given at construction, which may be null, then saves
        /// it locally with a confirmation.
        /// </summary>
        private void SaveTrial(CARDPatientTrial trial)
        {
            trial.Location = trialLocation;
            LessonClientManager.SaveSdTrialLocally(trial, showConfirmation: true);
        }

        /// <summary>
        /// Removes the undone trial from local storage.
        /// </summary>
        private void RemoveTrial(CARDPatientTrial trial)
        {
            LessonClientManager.RemoveNetSDTrialLocally(trial);
        }

        /// <summary>
        /// Fills the next set number into the event args for the raiser to read, using local
        /// storage for this appointment and worksheet type.
        /// </summary>
        private void GetNextTrialSetNumber(object sender, NextSetEventArgs e)
        {
            e.NextSetNumber = LessonClientManager.GetNextTrialSetNumber(e.AppointmentID, WorksheetType.ExemplarGeneralization);
        }
        /// <summary>
        /// The show and did-dismiss callbacks do nothing; only popoverViewWillDismiss acts.
        /// </summary>
        public void popoverViewDidDismiss(PopoverView view)
        {
        }

        public void popoverViewDidShow(PopoverView view)
        {
        }

        /// <summary>
        /// When the closing popover is the notes popover, stores its note text in app preferences
        /// under a resource key. It then clears CommonFunction.popoverView so OnClick sees no open
        /// popover. Errors are logged.
        /// </summary>
        public void popoverViewWillDismiss(PopoverView view)
        {
            try
            {

                // Only the notes popover has this EditText, so other popovers skip saving.
                if (view.FindViewById<EditText>(Resource.Id.popup_trialdial_txt_notes) != null)
                {

                    if (context != null)
                    {
                        AppPreferences.getInstance(context).setStringValue(context.Resources.GetString(Resource.String.worksheet_trail_history_popup_notes), view.FindViewById<EditText>(Resource.Id.popup_trialdial_txt_notes).Text);
                    }
                }
                // Cleared even when no text was saved, which makes the next OnClick reset
                // popupview to 0.
                CommonFunction.popoverView = null;
            }
            catch (Exception e)
            {
                CARD.Skillsbook.Core.Log.WriteLine("ExemplarGeneralisationWorksheetFrag::popoverViewWillDismiss", e, true);
            }
        }

        public void popoverViewWillShow(PopoverView view)
        {
        }



    }


}
