/*
 * Holds the child views of one net-activity worksheet row so an adapter can fill them when it
 * binds the row. The constructor looks each view up once by resource ID in the inflated row and
 * keeps it in a property that only this class can set. Nothing here sets text, images or handlers:
 * the holder only carries references, and the adapter that creates it decides what each view shows
 * and does.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

using CARD.Core.Utils;
using CARD.Skillsbook.Core;
using RadialProgress;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.Adaptors
{
	public class NetActivityWorksheetViewHolder: RecyclerView.ViewHolder
	{
		public ImageView btnpopup {get; private set;}
		public ImageView btnUp {get; private set;}
		public ImageView btnDown {get; private set;}
		public ImageView iv_netActivitymaintainence {get; private set;}
		public ImageView iv_row_netactivity_progress_done {get; private set;}
		public TextView txtActcount {get; private set;}
		public TextView txtSD {get; private set;}
		public TextView sdhead {get; private set;}

		public TextView txtResponse {get; private set;}
		public TextView txtCorrect {get; private set;}
		public TextView txtNoResponse {get; private set;}
		public TextView txtIncorrect {get; private set;}

		public TextView lessonName { get; private set; }

		/// <summary>
		/// The Correct, No Response and Incorrect choices are LinearLayouts rather than buttons, so
		/// any click handler or state set on one applies to the whole layout and its children.
		/// </summary>
		public LinearLayout btnCorrect {get; private set;}
		public LinearLayout btnNoResponse {get; private set;}
		public LinearLayout btnIncorrect {get; private set;}

		public TextView txtSDMsg { get; private set; }
		public RadialProgressView rp_row_netactivity_progress { get; private set; }


		/// <summary>
		/// FindViewById returns null when the row has no view with that ID, so every ID used here
		/// must exist in the layout inflated for this holder, or that property will be null.
		/// </summary>
		public NetActivityWorksheetViewHolder(View itemView) : base(itemView)
		{
			btnpopup = itemView.FindViewById<ImageView>(Resource.Id.btnpopups);
			btnUp = itemView.FindViewById<ImageView>(Resource.Id.btnUps);
			btnDown = itemView.FindViewById<ImageView>(Resource.Id.btnDowns);
			iv_netActivitymaintainence = itemView.FindViewById<ImageView>(Resource.Id.iv_netActivitymaintainence);
			iv_row_netactivity_progress_done = itemView.FindViewById<ImageView>(Resource.Id.iv_row_netactivity_progress_done);
			txtActcount = itemView.FindViewById<TextView>(Resource.Id.txtActCounts);
			txtSD = itemView.FindViewById<TextView>(Resource.Id.txtSDs);
			sdhead = itemView.FindViewById<TextView>(Resource.Id.sdheads);
			txtResponse = itemView.FindViewById<TextView>(Resource.Id.txtResponses);
			txtCorrect = itemView.FindViewById<TextView>(Resource.Id.txtCorrects);
			txtNoResponse = itemView.FindViewById<TextView>(Resource.Id.txtNoResponses);
			txtIncorrect = itemView.FindViewById<TextView>(Resource.Id.txtIncorrects);
			lessonName = itemView.FindViewById<TextView>(Resource.Id.lessonName);
			btnCorrect = itemView.FindViewById<LinearLayout>(Resource.Id.btnCorrects);
			btnNoResponse = itemView.FindViewById<LinearLayout>(Resource.Id.btnNoResponses);
			btnIncorrect = itemView.FindViewById<LinearLayout>(Resource.Id.btnIncorrects);
			rp_row_netactivity_progress = itemView.FindViewById<RadialProgressView>(Resource.Id.rp_row_netactivity_progress);

		}
	}
}
