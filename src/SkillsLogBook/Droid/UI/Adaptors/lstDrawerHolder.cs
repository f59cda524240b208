/*
 * Caches references to the child views of one list row so a RecyclerView adapter can bind data to
 * them without searching the view tree on every bind. The constructor runs once per inflated row.
 * It looks up each widget by resource id and stores it in a property with a private setter. After
 * construction the holder's references stay fixed while the adapter rebinds the same row to
 * different items.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// Extends RecyclerView.ViewHolder, whose ItemView keeps the root row view passed to the
    /// constructor.
    /// </summary>
    public class lstDrawerHolder: RecyclerView.ViewHolder
    {       
        public Button btnOpportumity { get; private set; }
        public Button btnOccurance { get; private set; }
        public Button btnTimer { get; private set; }
        /// <summary>
        /// Typed as RelativeLayout rather than Button and looked up by the id bt_add. The row
        /// layout's element with that id must therefore be a RelativeLayout or a subclass for the
        /// typed lookup to succeed.
        /// </summary>
        public RelativeLayout bt_pluse { get; private set; }
        public Button bt_minus { get; private set; }
        public Button bt_na { get; private set; }
        public Button btn_interval_time { get; private set; }

        public TextView txtTitle { get; private set; }
        public TextView tv_pluse_count { get; private set; }
        public TextView tv_label_time_interval { get; private set; }
        public TextView tv_interval_specifications { get; private set; }
        public TextView txtMeasure { get; private set; }
        public TextView txtMeasureInterval { get; private set; }
        public TextView txtPreviousSession { get; private set; }
        public TextView txtTimer { get; private set; }
        public TextView txtOccurance { get; private set; }
        public TextView txtOpportumity { get; private set; }
        public TextView tv_see_more { get; private set; }

        public LinearLayout blockOccurance { get; private set; }
        public LinearLayout blckOpportumity { get; private set; }
        public LinearLayout blockTimer { get; private set; }
        public LinearLayout llayout_measur { get; private set; }
        public LinearLayout llayout_measur_interval { get; private set; }
        public LinearLayout llayout_intervals { get; private set; }
        public LinearLayout llayoutpluseminus { get; private set; }
        public LinearLayout llayout_timers { get; private set; }
        
        public View view { get; private set; }
       
        public ImageView btnPopup { get; private set; }
        public ImageView iv_check_box { get; private set; }

        /// <summary>
        /// itemView is the inflated row, and the base constructor stores it as ItemView.
        /// FindViewById returns null when an id is absent from this row's layout, so a layout
        /// lacking one of these widgets leaves that property null, and callers must check before
        /// use.
        /// </summary>
        public lstDrawerHolder(View itemView) : base(itemView)
        {
            // Several ids differ from the property names: btnPopup reads btnStudentPopup, btnTimer
            // reads btn_timer, bt_pluse reads bt_add, llayout_measur reads llayout_measure and
            // blckOpportumity reads blockOpportumity. Search by id, not by property name, when
            // editing the layout.
            btnPopup = itemView.FindViewById<ImageView>(Resource.Id.btnStudentPopup);
            iv_check_box = itemView.FindViewById<ImageView>(Resource.Id.iv_check_box);
            btnOpportumity = itemView.FindViewById<Button>(Resource.Id.btnOpportumity);
            btnOccurance = itemView.FindViewById<Button>(Resource.Id.btnOccurance);
            btnTimer = itemView.FindViewById<Button>(Resource.Id.btn_timer);
            btn_interval_time = itemView.FindViewById<Button>(Resource.Id.btn_interval_time);
            bt_pluse = itemView.FindViewById<RelativeLayout>(Resource.Id.bt_add);
            bt_minus = itemView.FindViewById<Button>(Resource.Id.bt_minus);
            bt_na = itemView.FindViewById<Button>(Resource.Id.bt_na);
      
            blockOccurance = itemView.FindViewById<LinearLayout>(Resource.Id.blockOccurance);
            llayout_intervals = itemView.FindViewById<LinearLayout>(Resource.Id.llayout_intervals);
            llayoutpluseminus = itemView.FindViewById<LinearLayout>(Resource.Id.llayoutpluseminus);
            llayout_timers = itemView.FindViewById<LinearLayout>(Resource.Id.llayout_timers);
            llayout_measur = itemView.FindViewById<LinearLayout>(Resource.Id.llayout_measure);
            llayout_measur_interval = itemView.FindViewById<LinearLayout>(Resource.Id.llayout_measure_interval);
            blckOpportumity = itemView.FindViewById<LinearLayout>(Resource.Id.blockOpportumity);
            blockTimer = itemView.FindViewById<LinearLayout>(Resource.Id.blockTimer);

            txtOpportumity = itemView.FindViewById<TextView>(Resource.Id.txtOpportumity);
            tv_see_more = itemView.FindViewById<TextView>(Resource.Id.tv_see_more);
            tv_label_time_interval = itemView.FindViewById<TextView>(Resource.Id.tv_label_time_interval);
            tv_interval_specifications = itemView.FindViewById<TextView>(Resource.Id.tv_interval_specifications);
            txtOccurance = itemView.FindViewById<TextView>(Resource.Id.txtOccurance);
            txtTitle = itemView.FindViewById<TextView>(Resource.Id.txtTitle);
            tv_pluse_count = itemView.FindViewById<TextView>(Resource.Id.tv_pluse_count);
            txtMeasure = itemView.FindViewById<TextView>(Resource.Id.txtMeasure);
            txtMeasureInterval = itemView.FindViewById<TextView>(Resource.Id.txtMeasureInterval);
            txtPreviousSession = itemView.FindViewById<TextView>(Resource.Id.txtPreviousSession);
            // Each lookup is independent of the others, so their order does not matter. Adding a
            // widget means adding a property above and one more lookup here.
            txtTimer = itemView.FindViewById<TextView>(Resource.Id.txtTimer);

        }
    }

  
}
