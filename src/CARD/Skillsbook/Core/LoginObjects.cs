/*
 * Defines SQLite-mapped records for a therapist's login, a therapist's profile and a request log,
 * each deriving from BusinessEntityAutoIncrementBase. The login record stores its permissions in
 * one comma-separated string column. The Permissions property parses that string into enum values
 * on every read and rebuilds it on every write. Every permission-check property reads through
 * Permissions, so PermissionIDs is the only stored source for them. Members marked Ignore, such as
 * Permissions, IsLoggedIn and Fullname, are computed or runtime-only and are not stored as
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;

using SQLite;

namespace CARD.Skillsbook.Core {
    public class CARDTherapistLogin : BusinessEntityAutoIncrementBase {
	[Indexed]
	public int TherapistID { get; set; }
	[Indexed]
	public UserType UserType { get; set; }
	/// <summary>
	/// Case-insensitive collation makes SQLite comparisons and the index on this column ignore
	/// letter case, so a username lookup matches regardless of casing.
	/// </summary>
	[Indexed]
	[Collation ("nocase")]
	[MaxLength (50)]
	public string Username { get; set; }
        [MaxLength (200)]
	public string Password { get; set; }
	[Collation ("nocase")]
	[MaxLength (50)]
	public string AuthorizedUsername { get; set; }
	[MaxLength (50)]
	public string Token { get; set; }
	/// <summary>
	/// Comma-separated enum numbers, e.g. "2111,2112,2113" grants EnableDTTWorksheet, EnableBehaviors and
	/// CanChangeLoginUserType.
	/// </summary>
	public string PermissionIDs { get; set; }
	/// <summary>
	/// The getter builds a new list on every read. Adding to or removing from the returned list
	/// changes nothing until the list is assigned back through the setter.
	/// </summary>
	[Ignore]
	public List<CARDTherapistPermission> Permissions {
	    get { 
		// A null or empty string yields an empty list. Otherwise each comma-separated piece goes
		// through Convert.ToInt32 and is cast to the enum. A piece with surrounding spaces still
		// parses. An empty piece, as from a trailing comma, or a non-numeric piece throws
		// FormatException. Numbers with no matching enum member are kept without error.
		return (string.IsNullOrEmpty (PermissionIDs) ? new List<CARDTherapistPermission>() : 
        (from p in PermissionIDs.Split(",".ToCharArray()) select (CARDTherapistPermission)Convert.ToInt32(p)).ToList()); 
	    }
	    set { 
		// Joins the numeric values with commas and no spaces. An empty list stores an empty
		// string, which reads back as an empty list, and a null list throws from the query.
		PermissionIDs = String.Join(",", (from p in value select (int) p).ToList());  
	    }
	}
	public DateTime LastLoginUtc { get; set; }
	public ServiceType LastLoginServiceType { get; set; }

	#region Permission Checks

	public bool EnableDTTWorksheet { 
	    get { 
		return hasPermission (CARDTherapistPermission.EnableDTTWorksheet); 
	    } 
	}

	public bool EnableNetSdWorksheet {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableNetExemplarWorksheet); 
	    } 
	}

	public bool EnableNetExemplarWorksheet { 
	    get { 
		return hasPermission (CARDTherapistPermission.EnableNetExemplarWorksheet); 
	    } 
	}

	public bool EnableTadWorksheet { 
	    get { 
		return hasPermission (CARDTherapistPermission.EnableTadWorksheet); 
	    } 
	}

	public bool EnableExemplarGeneralizationWorksheet { 
	    get { 
		return hasPermission (CARDTherapistPermission.EnableExemplarGeneralizationWorksheet); 
	    } 
	}

	public bool EnableBehaviors {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableBehaviors); 
	    } 
	}

	public bool EnableBehaviorConfirm {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableBehaviorConfirmation); 
	    } 
	}

	public bool EnableMands {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableMands); 
	    } 
	}

	public bool EnablePauseAndResumeDttSets {
	    get { 
		return hasPermission (CARDTherapistPermission.EnablePauseAndResumeDttSets); 
	    } 
	}	

	public bool EnableStickyDttSets {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableStickyDttSets); 
	    }
	}

	public bool EnableStickyNetExemplarSets {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableStickyDttSets); 
	    }
	}

	public bool EnableStickyNetSDSets {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableStickyDttSets); 
	    }
	}

	public bool UseMessageBarAlternative {
	    get { 
		return hasPermission (CARDTherapistPermission.UseMessageBarAlternative); 
	    }
	}

	public bool EnableExemplarAndSdValidation {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableExemplarAndSdValidation); 
	    }
	}	

	public bool EnableExemplarCreationRestriction {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableExemplarCreationRestriction); 
	    }
	}

	public bool EnableTrialCreationRestriction {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableTrialCreationRestriction); 
	    }
	}

	public bool EnableBackgroundPosting {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableBackgroundPosting); 
	    }
	}

	public bool EnableBackgroundLogging {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableBackgroundLogging); 
	    }
	}

	public bool EnableXamarinInsights {
	    get { 
		return hasPermission (CARDTherapistPermission.EnableXamarinInsights); 
	    }
	}

	public bool CanLoginAsAnotherUser {
	    get { 
		return hasPermission (CARDTherapistPermission.CanLoginAsAnotherUser); 
	    }
	}

	public bool CanLoginQA {
	    get { 
		return hasPermission (CARDTherapistPermission.CanLoginQA); 
	    }
	}

	public bool CanLoginStage {
	    get { 
		return hasPermission(CARDTherapistPermission.CanLoginStage); 
	    }
	}

	public bool CanLoginLive {
	    get { 
		return hasPermission (CARDTherapistPermission.CanLoginLive); 
	    }
	}

	/// <summary>
	/// Re-parses PermissionIDs on each call and checks only for presence, so a duplicated number in
	/// the string makes no difference.
	/// </summary>
	bool hasPermission(CARDTherapistPermission permission) {
	    return (from p in Permissions where p == permission select p).Any ();
	}

	/// <summary>
	/// Maps a service type to one of the environment login flags; any service type without a case
	/// here returns false.
	/// </summary>
	public bool CanLoginEnvironment (ServiceType serviceType) {
	    bool result = false;
	    switch(serviceType) {
	    case ServiceType.Development:
            result = CanLoginQA;
            break;
	    case ServiceType.QA:
	        result = CanLoginQA;
	        break;
	    case ServiceType.Stage:
	        result = CanLoginStage;
	        break;
	    case ServiceType.Production:
	        result = CanLoginLive;
	        break;
	    }
	    return result;
	}

	/// <summary>
	/// True when at least two of the QA, Stage and Live permissions are held. For example, QA and
	/// Live give 1 + 0 + 1 = 2 &gt; 1, so true; Live alone gives 1, so false.
	/// </summary>
	public bool CanChangeEnvironment {
	    get { 
		int result = 0;
		result += CanLoginQA ? 1 : 0;
		result += CanLoginStage ? 1 : 0;
		result += CanLoginLive ? 1 : 0;
		return result > 1;
	    }
	}

	public bool CanChangeLoginUserType { 
	    get {
		return (from p in Permissions where p == CARDTherapistPermission.CanChangeLoginUserType select p).Any ();
	    }
	}

	#endregion


	/// <summary>
	/// Ignore keeps this out of the table, so a record loaded from the database starts with false.
	/// </summary>
	[Ignore]
	public bool IsLoggedIn { get; set; }
    }

	public class CARDTherapistProfile : BusinessEntityAutoIncrementBase
	{
		[Indexed]
		public int TherapistID { get; set; }

		[Indexed]
		public UserType UserType { get; set; }

        public int UserID { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		
		/// <summary>
		/// Joins the two names with one space, and a null part concatenates as empty, so a null
		/// FirstName with LastName "B" gives " B".
		/// </summary>
		[Ignore]
		public string Fullname
		{
			get {
                return FirstName + " " + LastName;
			}
		}
		
		public string StateName { get; set; }
		public string OvertimeRule { get; set; }
		public string RestBreakRule { get; set; }
		public string MealBreakRule { get; set; }
	}

    /// <summary>
    /// Indexed on therapist, user type, entity date, entity type and status so rows can be filtered
    /// by those columns; ItemsReturned and RequestDateUtc are stored unindexed.
    /// </summary>
    public class RequestLog : BusinessEntityAutoIncrementBase {
	[Indexed]
	public int TherapistID { get; set; }
	[Indexed]
	public UserType UserType { get; set; }
	[Indexed]
	public DateTime EntityDateUtc { get; set; }
	[Indexed]
	public RequestEntityType EntityType { get; set; }
	public int ItemsReturned { get; set; }
	[Indexed]
	public RequestStatus Status { get; set; }
	public DateTime RequestDateUtc { get; set; }

	public static RequestStatus GetSyncManagerStatus() {
	    var status = RequestStatus.Offline;
	    if (SyncManager.IsSyncing) {
		status = RequestStatus.Syncing;
	    }
	    else if (!SyncManager.IsOnline) {
		status = RequestStatus.Offline;
	    }
	    return status;
	}
    }
}
