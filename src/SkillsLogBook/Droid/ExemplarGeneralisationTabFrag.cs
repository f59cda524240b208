using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Adaptors;
using SkillsLogBook.Droid.UI.Helpers;
using SkillsLogBook.Droid.UI.NET_Activity;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// The exemplar generalisation tab: a container in which the activity's FragmentManager holds
    /// the chooser of the client's exemplar generalisation activities (tag LESSON) and the sheet of
    /// the one chosen (tag NET_EXEMPLAR_VIEW_TAG), whose Change Activity removes the sheet and shows
    /// the chooser again.
    /// </summary>
    public class ExemplarGeneralisationTabFrag : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return new FrameLayout(Activity) { Id = Resource.Id.container };
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            Activity.FragmentManager.BeginTransaction().Add(Resource.Id.container, new ExemplarGeneralisationChooserFrag(), Resources.GetString(Resource.String.LESSON)).Commit();
        }
    }

    /// <summary>
    /// The tab's chooser: the client's exemplar generalisation activities, as the NET activity tab
    /// lists its own; a tap hides the chooser and opens that activity's sheet beside it.
    /// </summary>
    public class ExemplarGeneralisationChooserFrag : Android.App.Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Frag_NetSelection, container, false);
            view.FindViewById<Button>(Resource.Id.btn_select_activity).Visibility = ViewStates.Gone;
            var sdIDs = new List<int>();
            var names = new List<string>();
            NetSelectionFrag.ListSDs(((FragmentMaster)Activity).patientID, WorksheetType.ExemplarGeneralization, sdIDs, names);
            var list = view.FindViewById<RecyclerView>(Resource.Id.NETlstActivity);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.SetAdapter(new CheckListAdaptor(names, null, position => Activity.FragmentManager.BeginTransaction().Hide(this)
                .Add(Resource.Id.container, new ExemplarGeneralisationWorksheetFrag(sdIDs[position]), Resources.GetString(Resource.String.NET_EXEMPLAR_VIEW_TAG)).Commit()));
            return view;
        }
    }
}
