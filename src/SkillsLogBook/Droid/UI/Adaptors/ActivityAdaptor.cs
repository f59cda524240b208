using Android.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using System;
using System.Collections.Generic;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// A lesson's activities (SDs). Each row view carries its SDID under Tag_ID; a tap on a row
    /// goes to activityClick with the row, a tap on the maintenance icon of an activity potentially
    /// lost shows what that means.
    /// </summary>
    public class ActivityAdaptor : RecyclerView.Adapter
    {
        public List<CARDPatientSD> PatientSD;
        Action<int, View> activityClick;
        Activity context;
        RelativeLayout rootView;

        public ActivityAdaptor(List<CARDPatientSD> sds, Action<int, View> activityClick, Activity context, WorksheetType worksheetType, RelativeLayout rootView)
        {
            PatientSD = sds;
            this.activityClick = activityClick;
            this.context = context;
            this.rootView = rootView;
        }

        public override int ItemCount => PatientSD.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_choose_item, parent, false);
            var holder = new CheckListHolder(itemView);
            itemView.Click += (sender, e) => activityClick(holder.AdapterPosition, itemView);
            holder.Maintenance.Click += (sender, e) => CommonFunction.ShowMaintenanceIcon(context, rootView, (View)sender);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (CheckListHolder)holder;
            var sd = PatientSD[position];
            row.ItemView.SetTag(Resource.Id.Tag_ID, sd.SDID);
            row.Text.SetText(Html.FromHtml(sd.DisplayText), TextView.BufferType.Normal);
            row.Maintenance.Visibility = sd.PotentiallyLost ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
