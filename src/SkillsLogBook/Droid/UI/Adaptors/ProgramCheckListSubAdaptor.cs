/*
 * Shows the SDs of one lesson as rows inside a lesson row's nested list. Each row has HTML
 * description text, a See more/See less toggle, up to five tick marks and a high-priority icon.
 * The adapter only draws the flags held in each ProgramCheckListSDs. A See more tap is passed up
 * through LessionListExpandClick with the SD's parentPostion and row position, and the outer
 * adapter flips isSeeMoreChecked and rebinds. Tick marks show a five-wide window of isChecked
 * starting at the shared ProgramCheckListAct.int_scroll_count, and a tap on the high-priority icon
 * opens a popover anchored to that icon inside rootView.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using PopOver;
using SkillsLogBook.Droid.UI.ProgramCheckList;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Helpers;
using Plugin.CurrentActivity;

namespace SkillsLogBook.Droid.UI.Adaptors
{
	class ProgramCheckListSubAdaptor : RecyclerView.Adapter
    {
		Activity context;
		/// <summary>
		/// The lesson's own SD list, not a copy, also handed to each holder; flags flipped through
		/// the outer adapter are seen here on the next bind.
		/// </summary>
		public List<ProgramCheckListSDs> programCheckLessionList;
		private Action<int, int, View> LessionListExpandClick;
		RelativeLayout rootView;

		public ProgramCheckListSubAdaptor(Activity context, List<ProgramCheckListSDs> sds, Action<int, int, View> LessionListExpandClick, RelativeLayout rootview)
		{
			this.context = context;
			programCheckLessionList = sds;
			this.LessionListExpandClick = LessionListExpandClick;
			this.rootView = rootview;
		}

		public override int ItemCount
		{
			get
			{
				return programCheckLessionList.Count;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_program_check_list_sub, parent, false);
			// Each holder gets the list and the callback, so its See more tap can read the SD's
			// parentPostion itself.
			return new ProgramCheckListSubHolder(parent.Context, programCheckLessionList, itemView, LessionListExpandClick, rootView);
		}

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                ProgramCheckListSubHolder programCheckListHolder = holder as ProgramCheckListSubHolder;
                // Underline and default text are reset on every bind; the See more branch below
                // may change the text to See less.
                programCheckListHolder.tv_see_more.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
                programCheckListHolder.tv_see_more.SetText("See more", TextView.BufferType.Normal);

                if (programCheckLessionList.Count > 0)
                    programCheckListHolder.tv_lessionDescription.SetText(Html.FromHtml(programCheckLessionList[position].SDText), TextView.BufferType.Normal);


                // Shows at most five ticks, one per tick view: 8 isChecked entries give 5, and 3
                // entries give 3.
                int tickCount = 0;
                if (programCheckLessionList[position].isChecked.Count > 5)
                    tickCount = 5;
                else
                    tickCount = programCheckLessionList[position].isChecked.Count;

                if (programCheckLessionList[position].isHighPriority)
                    programCheckListHolder.iv_pc_highpriority.Visibility = ViewStates.Visible;
                else
                    programCheckListHolder.iv_pc_highpriority.Visibility = ViewStates.Invisible;

                // The ticks show a window of isChecked starting at
                // ProgramCheckListAct.int_scroll_count: with offset 2 and 8 entries, ticks 1 to 5
                // show entries 2 to 6. An index past the end throws, and the catch below logs it,
                // leaving the remaining ticks and the See more setup as they were.
                for (int i = 0; i < tickCount; i++)
                {
                    if (programCheckLessionList[position].isChecked[i + ProgramCheckListAct.int_scroll_count])
                    {
                        programCheckListHolder.list_iv_tick[i].Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        programCheckListHolder.list_iv_tick[i].Visibility = ViewStates.Invisible;
                    }
                }

                // isSeeMoreVisibleChecked decides whether the toggle shows at all;
                // isSeeMoreChecked, flipped by the outer adapter, picks expanded or two-line text.
                if (programCheckLessionList[position].isSeeMoreVisibleChecked)
                {
                    if (programCheckLessionList[position].isSeeMoreChecked)
                    {
                        programCheckListHolder.tv_lessionDescription.SetMaxLines(int.MaxValue);
                        programCheckListHolder.tv_see_more.Text = "See less";
                    }
                    else
                    {
                        // Collapsed text is cut to two lines; expanded text has no line limit.
                        programCheckListHolder.tv_lessionDescription.SetMaxLines(2);
                        programCheckListHolder.tv_see_more.Text = "See more";
                    }
                    programCheckListHolder.tv_see_more.Visibility = ViewStates.Visible;
                }
                else
                {
                    programCheckListHolder.tv_see_more.Visibility = ViewStates.Invisible;
                }
            }
            catch (Exception ex)
            {
                // Any binding failure, such as a tick index past the end of isChecked, is logged
                // and ignored.
                Log.WriteLine("ProgramCheckListSubAdaptor::OnBindViewHolder", ex);
            }
        }

        public class ProgramCheckListSubHolder : RecyclerView.ViewHolder
        {
            public TextView tv_see_more;
            public TextView tv_lessionDescription;
            public ImageView iv_pc_highpriority;

            public View view { get; private set; }

            public List<ProgramCheckListSDs> programCheckLessionList;

            public List<ImageView> list_iv_tick;
            /// <summary>
            /// Tick view IDs in order, so list_iv_tick[i] is tick i + 1; tickCount is capped at
            /// five to match these five views.
            /// </summary>
            int[] ImageView_IDS = new int[] { Resource.Id.iv_pc_tick1, Resource.Id.iv_pc_tick2, Resource.Id.iv_pc_tick3, Resource.Id.iv_pc_tick4, Resource.Id.iv_pc_tick5 };

            public ProgramCheckListSubHolder(Context context, List<ProgramCheckListSDs> programCheckLessionList, View itemView, Action<int, int, View> LessionListExpandClick, RelativeLayout rootview) : base(itemView)
            {
                view = itemView;

                this.programCheckLessionList = programCheckLessionList;

                tv_see_more = itemView.FindViewById<TextView>(Resource.Id.tv_see_more_checklist);
                tv_lessionDescription = itemView.FindViewById<TextView>(Resource.Id.tv_lessionDescription_checklist);
                iv_pc_highpriority = itemView.FindViewById<ImageView>(Resource.Id.iv_pc_highpriority);

                list_iv_tick = new List<ImageView>();
                for (var i = 0; i < ImageView_IDS.Length; i++)
                {
                    ImageView tick = itemView.FindViewById<ImageView>(ImageView_IDS[i]);
                    list_iv_tick.Add(tick);
                }
                

                // Each tap makes a new popover and stores it in the shared
                // CommonFunction.popoverView, replacing any earlier one. Its size comes from
                // integer resources through CommonFunction.getPoionts, and it is shown in rootview
                // at the frame of the tapped icon with the arrow pointing left.
                iv_pc_highpriority.Click += new SingleClickListener((sender, e) =>
                {
                    CommonFunction.popoverView = new PopoverView(context, Resource.Layout.child_popover_highprioritysd);
                    List<int> points = CommonFunction.getPoionts(context.Resources.GetInteger(Resource.Integer.Popup_high_priority_width), context.Resources.GetInteger(Resource.Integer.Popup_high_priority_height), context);
                    CommonFunction.popoverView.setContentSizeForViewInPopover(new Android.Graphics.Point(points[0], points[1]));
                    CommonFunction.popoverView.showPopoverFromRectInViewGroup(rootview, PopoverView.getFrameForView((View)sender), PopoverView.PopoverArrowDirectionLeft, false);
                }).OnClick;
                tv_see_more.Click += new SingleClickListener((sender, e) =>
                {
                    // Sends the SD's parent lesson index and its own position so the outer adapter
                    // can flip the right flag; a row being removed (NoPosition) is ignored.
                    if (AdapterPosition != RecyclerView.NoPosition)
                        LessionListExpandClick(programCheckLessionList[AdapterPosition].parentPostion, AdapterPosition, view);
                }).OnClick;
            }
        }
    }
}
