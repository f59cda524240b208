/*
 * Shows a popup list of two datasheet titles, taken from string resources, in a RecyclerView. The
 * constructor fills the list of resource ids. OnCreateViewHolder inflates one row and routes its
 * taps to the caller's callback. OnBindViewHolder sets the row's title and bolds the row whose
 * index equals selectedWorksheetTabItem.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Plugin.CurrentActivity;
using Android.App;

namespace SkillsLogBook.Droid
{
    //AdapterClass
    public class DatasheetPopupAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        //Declare variables
        Activity context;
        Action<int,int> SelectedItemClick;
        /// <summary>
        /// The bold row is chosen only in OnBindViewHolder, so a new value shows only on rows bound
        /// after the change.
        /// </summary>
        public int selectedWorksheetTabItem;
        List<int> datasheets = new List<int>();


        public DatasheetPopupAdapter(Activity context, Action<int,int> SelectedItemClick, int selectedWorksheetTabItem) : base()
        {
            this.context = context;
            this.SelectedItemClick = SelectedItemClick;
            this.selectedWorksheetTabItem = selectedWorksheetTabItem;
            initialiseDatasheetArray();
        }

        /// <summary>
        /// The order of the adds sets the row order, with Definitions at index 0 and TrafficRules
        /// at 1, and ItemCount follows the list's length.
        /// </summary>
        void initialiseDatasheetArray()
        {
            datasheets.Add(Resource.String.Definitions);
            datasheets.Add(Resource.String.TrafficRules);
        }


        public override int ItemCount
            => datasheets.Count;

        /// <summary>
        /// Populate registers
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="position"></param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast holds because OnCreateViewHolder only ever creates AnswerHolder instances.
            AnswerHolder holderOwner = holder as AnswerHolder;

            holderOwner.datasheetName.SetText(context.Resources.GetString(datasheets[position]), TextView.BufferType.Normal);


            // Both branches set the typeface because recycled rows keep their last style. With
            // selectedWorksheetTabItem 1, row 0 is normal and row 1 is bold.
            if (selectedWorksheetTabItem == position)
            {
                holderOwner.datasheetName.SetTypeface(null, TypefaceStyle.Bold);
            }
            else
            {
                holderOwner.datasheetName.SetTypeface(null, TypefaceStyle.Normal);
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passing false leaves the RecyclerView to attach the row itself, while the parent
            // still supplies layout parameters.
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.DatasheetPopupAdapter, parent, false);

            AnswerHolder viewHolder = new AnswerHolder(itemView, SelectedItemClick);
            // One handler a row view, attached when it is made; it reads the row's position at tap
            // time and reports both the row index and the sheet's string resource id, for example
            // (1, Resource.String.TrafficRules).
            itemView.Click += (a, b) => SelectedItemClick(viewHolder.AdapterPosition, datasheets[viewHolder.AdapterPosition]);
            return viewHolder;
        }
    }



    //ViewHolder class
    public class AnswerHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        //Declare variables
        public TextView datasheetName { get; private set; }

        //constructor
        public AnswerHolder(View itemView, Action<int, int> SelectedItemClick) : base(itemView)
        {
            // The title view is looked up once per holder, so each bind reuses the reference
            // instead of searching the row again.
            datasheetName = itemView.FindViewById<TextView>(Resource.Id.datasheetName);
        }
    }
}
