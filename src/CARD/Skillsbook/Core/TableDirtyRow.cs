/*
 * Stores a marker for one changed row of a RepositoryTable. The marker keeps the row's key as a
 * string with the appointment, customer, patient, therapist, user type and service type it belongs
 * to. It also holds timestamps, a failed-attempt counter and a ReadyToPost flag, all filled by the
 * CreateRow factory.
 */
using System;
using SQLite;
using CARD.Core.Model;

namespace CARD.Skillsbook.Core {
    public class TableDirtyRow : BusinessEntityAutoIncrementBase {
	public string RowKey { get; set; }
	[Ignore]
	public int RowKeyInt {
	    // A null RowKey converts to 0, and a non-numeric key throws FormatException.
	    get { return Convert.ToInt32 (RowKey); }
	}
        public int AppointmentID { get; set; }
	public int CustomerID { get; set; }
	public int PatinetID { get; set; }
	public RepositoryTable Table { get; set; }
	public ServiceType ServiceType { get; set; }
	public int TherapistID { get; set; }
	public UserType UserType { get; set; }
        public DateTime DateCreatedUtc { get; set; }
	public DateTime? DateLastUpdatedUtc { get; set; }
	public int FailedPostAttempts { get; set; }
	public bool ReadyToPost { get; set; }
        
	/// <summary>
	/// Both timestamps start at the current UTC time and FailedPostAttempts at 0. A null key throws
	/// on ToString, while a key of 42 gives RowKey "42" and RowKeyInt 42.
	/// </summary>
	public static TableDirtyRow CreateRow (object key, RepositoryTable table, ServiceType serviceType, int appointmentID, int therapistID, UserType userType, bool readyToPost, int customerID, int patientID) {
	    return new TableDirtyRow {
		DateCreatedUtc = DateTime.UtcNow,
		DateLastUpdatedUtc = DateTime.UtcNow,
		ServiceType = serviceType,
		AppointmentID = appointmentID,
		TherapistID = therapistID,
		UserType = userType,
		RowKey = key.ToString(),
		Table = table,
		ReadyToPost = readyToPost,
		CustomerID = customerID,
		PatinetID = patientID
	    };
	}
    }
    
}
