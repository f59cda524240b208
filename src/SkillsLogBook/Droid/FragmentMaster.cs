using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid.UI.Appointment;
using FragmentList = SkillsLogBook.Droid.UI.Helpers.SkillsLogBookViewPager.FragmentList;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// An appointment's screen (the appointment's id comes in the Intent): its tabs in a pager that
    /// only a tap on a tab turns, as the data sheets take taps and drags on their rows.
    /// </summary>
    [Activity(Label = "Appointment")]
    public class FragmentMaster : FragmentActivity, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// The Intent extra holding the appointment's id.
        /// </summary>
        public const string AppointmentIDExtra = "AppointmentID";

        public int patientID;
        public int selectedTabPosition;
        CARDAppointment appointment;
        SkillsLogBookViewPager viewPager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.fragment_master);
            appointment = AppointmentClientManager.GetAppointmentLocally(Intent.GetIntExtra(AppointmentIDExtra, 0));
            patientID = appointment.PatientID;
            viewPager = FindViewById<SkillsLogBookViewPager>(Resource.Id.viewPager);
            viewPager.SetPagingEnabled(false);
            viewPager.AddOnPageChangeListener(this);
            ShowTabs();
        }

        /// <summary>
        /// Gives the pager new tabs; AppointmentFrag calls this again once the appointment has
        /// started, as the tabs read the lessons the start downloads.
        /// </summary>
        public void ShowTabs()
        {
            var settings = SettingsClientManager.AppSettings;
            var tabs = new List<FragmentList>();
            tabs.Add(new FragmentList { Title = "Appointment", FragmentName = new AppointmentFrag() });
            // DTT sheet (ChooseDttActivityFrag) here, at position 1, if settings.ShowDttWorksheet.
            if (settings.ShowDttWorksheet) tabs.Add(new FragmentList { Title = "DTT", FragmentName = new ChooseDttActivityFrag() });
            // Program checklist (ProgramCheckListAct) here, at position 2: it reads selectedTabPosition 2.
            tabs.Add(new FragmentList { Title = "Program Checklist", FragmentName = new UI.ProgramCheckList.ProgramCheckListAct() });
            tabs.Add(new FragmentList { Title = "Notes", FragmentName = new CorrespondenceNotesFrag() });
            // NET activity and NET exemplar sheets here, if settings.ShowNetSdWorksheet / ShowNetExemplarWorksheet.
            if (settings.ShowNetSdWorksheet) tabs.Add(new FragmentList { Title = "NET Activity", FragmentName = new UI.NET_Activity.NetSelectionFrag(SelectionType.NetSD) });
            if (settings.ShowNetExemplarWorksheet) tabs.Add(new FragmentList { Title = "NET Exemplar", FragmentName = new UI.NET_Activity.NetSelectionFrag(SelectionType.NetExemplar) });
            // Exemplar generalisation sheet here, if settings.ShowExemplarGeneralizationWorksheet.
            if (settings.ShowExemplarGeneralizationWorksheet) tabs.Add(new FragmentList { Title = "Exemplar Generalisation", FragmentName = new ExemplarGeneralisationTabFrag() });

            var adapter = new SkillsLogBookViewPagerAdapter(this, SupportFragmentManager, tabs);
            viewPager.Adapter = adapter;

            var tabLayout = FindViewById<TabLayout>(Resource.Id.tabLayout);
            tabLayout.SetupWithViewPager(viewPager);
            for (int i = 0; i < tabLayout.TabCount; i++)
                tabLayout.GetTabAt(i).SetCustomView(adapter.GetTabView(i));
        }

        /// <summary>
        /// The appointment shown; the tabs share this one object, so a start or stop on one tab
        /// shows on the others.
        /// </summary>
        public CARDAppointment getCARDAppointment()
        {
            return appointment;
        }

        public void OnPageSelected(int position)
        {
            selectedTabPosition = position;
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageScrollStateChanged(int state)
        {
        }
    }
}
