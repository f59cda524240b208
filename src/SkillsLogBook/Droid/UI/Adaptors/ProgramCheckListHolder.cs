/*
 * Keeps the views of one lesson row: its title, expand icon and nested SD list. A tap anywhere on
 * the row calls LessionListExpandClick with the holder's position and the row view. What expanding
 * or collapsing means is left to that callback.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Helpers;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    public class ProgramCheckListHolder : RecyclerView.ViewHolder
    {
        public RecyclerView rvProgramChecklistItems { get; private set; }

        public View view { get; private set; }

        public TextView tv_lessionTitle;
        public LinearLayout Llayout_lessionTitle;
        public ImageView iv_expand_icon;

        public ProgramCheckListHolder(View itemView, Action<int, View> LessionListExpandClick) : base(itemView)
        {
            view = itemView;

            rvProgramChecklistItems = itemView.FindViewById<RecyclerView>(Resource.Id.rv_program_check_list_inside);
            tv_lessionTitle = itemView.FindViewById<TextView>(Resource.Id.tv_lessionTitle_checklist);
            
            Llayout_lessionTitle = itemView.FindViewById<LinearLayout>(Resource.Id.Llayout_lessionTitle);
            iv_expand_icon = itemView.FindViewById<ImageView>(Resource.Id.iv_expand_icon);
            // Position is read inside the lambda, so it is the holder's position when tapped, not
            // when the holder was created.
            itemView.Click += new SingleClickListener((sender, e) => LessionListExpandClick(base.Position, view)).OnClick;
           
        }

        
    }
}
