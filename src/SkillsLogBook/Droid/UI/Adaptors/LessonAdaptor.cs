/*
 * Binds a patient's lessons to row_choose_item rows. OnCreateViewHolder wires the taps once per
 * holder. OnBindViewHolder fills a row on every bind. Each bind rereads the remembered lesson from
 * the app preferences and the lesson's activities from the device, so a change to either shows
 * once the list is redrawn.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    /// <summary>
    /// A patient's lessons on one data sheet. The remembered lesson (the LessonID kept under
    /// lstselectedposition) is ticked; a lesson with an activity potentially lost shows the
    /// maintenance icon. Taps go to lessonClick (the position) and maintenanceClick (the icon).
    /// </summary>
    public class LessonAdaptor : RecyclerView.Adapter
    {
        List<CARDPatientLesson> lessons;
        Activity context;
        Action<int> lessonClick;
        Action<View> maintenanceClick;
        WorksheetType worksheetType;

        public LessonAdaptor(List<CARDPatientLesson> lessons, Activity context, Action<int> lessonClick, Action<View> maintenanceClick, WorksheetType worksheetType)
        {
            this.lessons = lessons;
            this.context = context;
            this.lessonClick = lessonClick;
            this.maintenanceClick = maintenanceClick;
            this.worksheetType = worksheetType;
        }

        public override int ItemCount => lessons.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_choose_item, parent, false);
            var holder = new CheckListHolder(itemView);
            // The position is read at tap time rather than captured here, because a holder is
            // reused for other rows as the list scrolls.
            itemView.Click += (sender, e) => lessonClick(holder.AdapterPosition);
            // The tapped icon view itself is passed on, not a position.
            holder.Maintenance.Click += (sender, e) => maintenanceClick((View)sender);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (CheckListHolder)holder;
            var lesson = lessons[position];
            row.Text.Text = lesson.Name;
            // The preference is reread on every bind. Its default is -1 when nothing is stored, so
            // a lesson is ticked only if its LessonID equals the stored value.
            bool remembered = lesson.LessonID == AppPreferences.getInstance(context).getIngValue(context.Resources.GetString(Resource.String.lstselectedposition), -1);
            // Resource 0 clears the image and the view is also hidden, so a reused row does not
            // keep an earlier tick.
            row.Check.SetImageResource(remembered ? Resource.Drawable.ic_correct : 0);
            row.Check.Visibility = remembered ? ViewStates.Visible : ViewStates.Gone;
            // The lesson's activities for this sheet type are looked up on the device on each
            // bind. One PotentiallyLost activity is enough to show the icon.
            bool lost = LessonClientManager.GetSDsForLessonLocally(lesson.PatientID, lesson.LessonID, worksheetType).Any(s => s.PotentiallyLost);
            row.Maintenance.Visibility = lost ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
