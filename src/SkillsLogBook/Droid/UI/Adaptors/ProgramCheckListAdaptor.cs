/*
 * Shows a list of lessons, each row holding its own nested RecyclerView of that lesson's SDs.
 * Binding a lesson row builds a fresh layout manager and ProgramCheckListSubAdaptor over the
 * lesson's SD list. It passes ExpandSeeMoreClick down, so a See more tap in a nested row comes
 * back here with the lesson and SD positions. ExpandSeeMoreClick flips that SD's flag and rebinds
 * every lesson row, which rebuilds each nested adapter so the new flag is drawn. A tap on a lesson
 * row itself goes straight to the caller's LessionListExpandClick; this class only reads the
 * LessionListExpand flag when binding.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.ProgramCheckList;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    class ProgramCheckListAdaptor : RecyclerView.Adapter
    {
        Activity context;
        List<ProgramCheckListLessons> items;
        /// <summary>
        /// Holds the SD list of the lesson bound most recently; each bind overwrites it, so it is
        /// not tied to any one row.
        /// </summary>
        List<ProgramCheckListSDs> programCheckLessionList;
        private Action<int, View> LessionListExpandClick;
        private RelativeLayout rootView;

        public ProgramCheckListAdaptor(Activity context, List<ProgramCheckListLessons> lessons, Action<int, View> LessionListExpandClick, RelativeLayout rootview)
        {
            this.context = context;
            items = lessons;
            this.LessionListExpandClick = LessionListExpandClick;
            this.rootView = rootview;
        }

        public override int ItemCount
        {
            get
            {
                return items.Count;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_program_check_list_2, parent, false);
            return new ProgramCheckListHolder(itemView, LessionListExpandClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                ProgramCheckListHolder programCheckListHolder = holder as ProgramCheckListHolder;
                programCheckListHolder.tv_lessionTitle.Text = "Lesson: " + items[position].LessonName;

                programCheckLessionList = items[position].SDs;
                // A lesson with no SDs gets no nested adapter; its row's list is emptied, so a
                // recycled row does not show a previous lesson's SDs.
                if (programCheckLessionList != null && programCheckLessionList.Count > 0)
                {
                    // A new layout manager and sub-adapter are built on every bind, so a recycled
                    // row always shows the bound lesson's SDs.
                    LinearLayoutManager layoutManager = new LinearLayoutManager(context);
                    programCheckListHolder.rvProgramChecklistItems.SetLayoutManager(layoutManager);
                    ProgramCheckListSubAdaptor mAdapter = new ProgramCheckListSubAdaptor(context, programCheckLessionList, ExpandSeeMoreClick, rootView);
                    programCheckListHolder.rvProgramChecklistItems.SetAdapter(mAdapter);
                }
                else
                    programCheckListHolder.rvProgramChecklistItems.SetAdapter(null);
                // LessionListExpand true hides the SD list and shows a right chevron; false shows
                // the list with the expand icon. The flag is never changed in this class.
                if (items[position].LessionListExpand)
                {
                    programCheckListHolder.rvProgramChecklistItems.Visibility = ViewStates.Gone;
                    programCheckListHolder.iv_expand_icon.SetBackgroundResource(Resource.Drawable.ic_chevron_right);
                }
                else
                {
                    programCheckListHolder.rvProgramChecklistItems.Visibility = ViewStates.Visible;
                    programCheckListHolder.iv_expand_icon.SetBackgroundResource(Resource.Drawable.ic_expand);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("ProgramCheckListAdaptor::OnBindViewHolder", ex);
            }
        }

        /// <summary>
        /// parent_position indexes items and position indexes that lesson's SDs; for example (2, 0)
        /// flips isSeeMoreChecked on the first SD of the third lesson.
        /// </summary>
        public void ExpandSeeMoreClick(int parent_position, int position, View img)
        {
            System.Console.WriteLine("Click on See more button");
            if (items[parent_position].SDs[position].isSeeMoreChecked)
            {
                items[parent_position].SDs[position].isSeeMoreChecked = false;
            }
            else
            {
                items[parent_position].SDs[position].isSeeMoreChecked = true;
            }
            // Every lesson row is rebound, which rebuilds each nested adapter, so the flipped flag
            // is drawn in the nested row.
            NotifyDataSetChanged();
        }
    }
}
