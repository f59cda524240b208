/*
 * Lists either generalization categories or generalization types in one RecyclerView, chosen by
 * which constructor is used. isCategory decides which list ItemCount and binding read. A row shows
 * a tick when lstExemplarGeneralisationWorksheetAdaptor.selectedGeneralizationTypesList holds a
 * matching type: for a category, any selected type in it; for a type, the selected type of its
 * category with the same Key. Taps are handled by the holder, which gets the click callback this
 * mode set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid.UI.Adaptors
{
    public class RecyclerGeneralisationTypeCategoryadaptor : RecyclerView.Adapter
	{
        private Activity context;
        private List<CARDGeneralizationType> generalizationTypesFiltered;
        private List<GeneralizationCategory> generalcategorylist;
        private Action<int> categoryClicked;
        private Action<int> generalizationTypesClicked;
        /// <summary>
        /// Set only by the constructors; the list for the other mode stays null, so ItemCount and
        /// the bind must read the list this flag picks.
        /// </summary>
        private bool isCategory = false;

        public RecyclerGeneralisationTypeCategoryadaptor(Activity context, List<CARDGeneralizationType> generalizationTypesFiltered, bool isCategory, Action<int> generalizationTypesClicked)
		{
			this.context = context;
            this.generalizationTypesFiltered = generalizationTypesFiltered;
            this.isCategory = isCategory;
			this.generalizationTypesClicked = generalizationTypesClicked;
		}

		public RecyclerGeneralisationTypeCategoryadaptor(Activity context, List<GeneralizationCategory> generalcategorylist, bool isCategory, Action<int> categoryClicked)
		{
			this.context = context;
			this.generalcategorylist = generalcategorylist;
			this.isCategory = isCategory;
			this.categoryClicked = categoryClicked;
		}

        public override int ItemCount
        {
            get
            {
                if (isCategory)
                    return generalcategorylist.Count();
                else
                    return generalizationTypesFiltered.Count();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_generalization_category, parent, false);
            // Both callbacks go to the holder; the one for the mode not chosen is null.
            return new RecyclerGeneralisationTypeViewHolder(itemView, categoryClicked, generalizationTypesClicked, isCategory);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                RecyclerGeneralisationTypeViewHolder itemHolder = holder as RecyclerGeneralisationTypeViewHolder;

                if (isCategory)
                {
                    // Both icons are hidden first so a recycled row starts without a tick;
                    // imgCheck stays hidden in this mode.
                    itemHolder.imgCheck.Visibility = ViewStates.Invisible;
                    itemHolder.imgSelect.Visibility = ViewStates.Invisible;
                    
                    itemHolder.txtExempler.Text = generalcategorylist[position].ToString();
                    // Find returns the first selected type in this category, or null; the second
                    // test repeats its condition, so any match ticks the row. For example, a
                    // selected Stimulus type ticks the Stimulus category.
                    CARDGeneralizationType generalizationType = lstExemplarGeneralisationWorksheetAdaptor.selectedGeneralizationTypesList.Find(g => g.GeneralizationCategory == generalcategorylist[position]);
                    if (generalizationType != null)
                        if (generalizationType.GeneralizationCategory == generalcategorylist[position])
                        {
                            itemHolder.imgSelect.SetImageResource(Resource.Drawable.ic_correct);
                            itemHolder.imgSelect.Visibility = ViewStates.Visible;
                        }
                }
                else
                {
                    // Stimulus types are shown from NameHTML rendered as HTML; all other
                    // categories show the plain Name.
                    if (generalizationTypesFiltered[position].GeneralizationCategory == GeneralizationCategory.Stimulus)
                        itemHolder.txtExempler.SetText(Html.FromHtml(generalizationTypesFiltered[position].NameHTML), TextView.BufferType.Normal);
                    else
                        itemHolder.txtExempler.Text = generalizationTypesFiltered[position].Name;

                    // The tick is hidden first, as for categories, so a recycled row doesn't keep a
                    // previous row's tick.
                    itemHolder.imgSelect.Visibility = ViewStates.Invisible;
                    // Finds the selected type in the same category and ticks this row only if it
                    // is that type (the same Key), also when the list was loaded anew.
                    CARDGeneralizationType generalizationType = lstExemplarGeneralisationWorksheetAdaptor.selectedGeneralizationTypesList.Find(g => g.GeneralizationCategory == generalizationTypesFiltered[position].GeneralizationCategory);
                    // Ticks only the selected type of this category: another type in the same
                    // category with a different Key stays unticked.
                    if (generalizationType != null)
                        if (generalizationType.Key == generalizationTypesFiltered[position].Key)
                        {
                            itemHolder.imgSelect.SetImageResource(Resource.Drawable.ic_correct);
                            itemHolder.imgSelect.Visibility = ViewStates.Visible;
                        }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("RecyclerGeneralisationTypeCategoryadaptor::OnBindViewHolder", ex);
            }
        }
    }
}
