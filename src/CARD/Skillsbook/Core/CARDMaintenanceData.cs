/*
 * Entity classes for patient maintenance records, maintenance selection settings, appointment
 * locations, note character limits and trial count updates; the SQLite Indexed attribute marks
 * lookup columns.
 */
using System;
using SQLite;

namespace CARD.Skillsbook.Core
{
	public class CARDNotesCharacterLimit : BusinessEntityBase
	{
		public string NoteName { get; set; }
		/// <summary>
		/// Kept as text rather than a number, so any numeric use needs a parse.
		/// </summary>
		public string CharacterLimit { get; set; }
		public CharacterLimitNoteType NoteType { get; set; }
	}

    public class TrialCountUpdate : BusinessEntityBase
    {
        public int CurrentTrialCOunt = 0;
        public double CurrentHourlyRate = 0.0;
    }

	public class CARDAppointmentLocation : BusinessEntityAutoIncrementBase
    {
        public int LocationID { get; set; }
        public string Name { get; set; }
    }

    public class CARDMaintenanceData : BusinessEntityAutoIncrementBase
    {
        /// <summary>
        /// Indexed so a patient's maintenance rows can be found by PatientID.
        /// </summary>
        [Indexed]
        public int PatientID { get; set; }
        public MaintainceItemType itemType { get; set; }
        public int activityItemID { get; set; }
        public int itemID { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        /// <summary>
        /// endDate is a non-nullable DateTime, so this flag is what can mark it as having no value.
        /// </summary>
        public bool IsendDateTimeEmpty { get; set; }
    }

    public class CARDMaintenanceSelection : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int ID { get; set; }
        public SelectionMaintenanceType SelectionMaintenanceType { get; set; }
        public SelectionSheetType SelectionSheetType { get; set; }
        public MaintenanceFilterType MaintenanceFilterType { get; set; }
    }
    
}
