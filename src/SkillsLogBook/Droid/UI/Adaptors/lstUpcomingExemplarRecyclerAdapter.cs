/*
 * Lists exemplars numbered from 1 and colours each row by its usage type. The row whose index
 * equals the selected index is highlighted. The constructor writes each item's PatternIndex as its
 * list position. Binding then reads that index for both the shown number and the highlight check,
 * so numbering and highlight follow the list order as it was at construction. Rows have no click
 * handling.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Text;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Text.Method;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.Graphics;
using Java.Lang;
using Android.OS;
using SkillsLogBook.Droid.UI.Appointment;
using CARD.Skillsbook.Core;
using CARD.Skillsbook.Model;
using Android.App;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    class lstUpcomingExemplarRecyclerAdapter : RecyclerView.Adapter
    {
        private List<CARDExemplarInfo> items;
        private Activity context;
        /// <summary>
        /// A 0-based position compared with PatternIndex; a value that matches no item leaves every
        /// row unhighlighted.
        /// </summary>
        private int selectedIndex;
        private string title;
        public lstUpcomingExemplarRecyclerAdapter(Activity context, List<CARDExemplarInfo> exemplars, int selectedIndex,string title)
        {
            this.context = context;
            this.items = exemplars;
            this.selectedIndex = selectedIndex;

            // This changes the passed objects themselves: three items get indexes 0, 1 and 2 and
            // show as "1.", "2." and "3.".
            int currentIdx = 0;
            foreach (var item in exemplars)
            {
                item.PatternIndex = currentIdx++;
            }

            this.title = title;
        }


        public override int ItemCount
        {
            get
            {
                return items.Count;
            }
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                lstUpcomingExemplarHolder viewHolder = holder as lstUpcomingExemplarHolder;
                // NameHTML is parsed by Html.FromHtml, so markup in the name is rendered rather
                // than shown as text.
                string exemplarDisplayStr = string.Format("{0}. {1}", items[position].PatternIndex + 1, items[position].NameHTML);
                viewHolder.textItem.SetText(Html.FromHtml(exemplarDisplayStr), TextView.BufferType.Normal);

                // Target items are grey; all others take the colour string stored in the lblgreen
                // resource.
                if (items[position].UsageType == ExemplarUsageType.Target)
                    viewHolder.textItem.SetTextColor(Color.ParseColor("#A9A9A9"));
                else
                    viewHolder.textItem.SetTextColor(Color.ParseColor(context.Resources.GetString(Resource.String.lblgreen)));


                // The background is set in both branches because recycled rows keep their old
                // colour, so a highlight would otherwise reappear on other rows after scrolling.
                if (selectedIndex == items[position].PatternIndex)
                    viewHolder.view.SetBackgroundColor(Color.ParseColor("#FFFF66"));
                else
                    viewHolder.view.SetBackgroundColor(Color.Transparent);
            }
            catch (System.Exception e)
            {
                // A failing row is logged and may be left partly bound instead of breaking the
                // whole list.
                CARD.Skillsbook.Core.Log.WriteLine("lstUpcomingExemplarRecyclerAdapter::OnBindViewHolder", e, true);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.lst_text_row, parent, false);
            return new lstUpcomingExemplarHolder(view);
        }

    }

    public class lstUpcomingExemplarHolder : RecyclerView.ViewHolder
    {
        public TextView textItem { get; private set; }
        /// <summary>
        /// The whole row view is kept so that its background, not only the text, can be
        /// highlighted.
        /// </summary>
        public View view { get; private set; }
        public lstUpcomingExemplarHolder(View itemView) : base(itemView)
        {
            view = itemView;
            textItem = itemView.FindViewById<TextView>(Resource.Id.textitem);
        }
    }
}
