/*
 * Keeps therapist profiles and pay periods in the local SkillsbookRepository in step with the
 * remote service, and answers the profile and pay-period reads from that repository. Each getter
 * first decides from SyncManager.IsOnline and the caller's flags whether to call ServiceProxy.
 * Service results are converted with ClientModelConverters and written to the repository, and the
 * answer is then read back from the repository. Device queries go the other way: each is run
 * locally and its results are posted to the service. The user context, user type and therapist ID
 * all come from LoginClientManager's static state.
 */
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public class ProfileClientManager
    {
        


        /// <summary>
        /// When fetchFromServiceIfNoneLocally is false, noLocalData stays true, so an online client
        /// always goes to the service; when true, the service is used only if no usable local
        /// profile exists. Offline, the local copy is returned, which may be null.
        /// </summary>
        public static CARDTherapistProfile GetProfile(int therapistID, bool fetchFromServiceIfNoneLocally = false)
        {
            CARDTherapistProfile profile = null;
            bool noLocalData = true;
            if (fetchFromServiceIfNoneLocally)
            {
                var therapistLocalProfile = GetEmployeeProfileFromRepository(therapistID);

                // A stored profile whose StateName is null counts as missing, so it is fetched
                // again.
                noLocalData = (therapistLocalProfile == null) || (therapistLocalProfile.StateName == null);
            }
            if (SyncManager.IsOnline & noLocalData)
            {
                Log.WriteLine("Retreiving profile from service");
                var profileResult = ServiceProxy.GetEmployeeProfile(LoginClientManager.UserContext, therapistID);
                if (profileResult != null)
                {
                    profile = ClientModelConverters.ToCARDTherapistProfile(profileResult, LoginClientManager.UserType);
                    // The converted profile is stored rather than returned directly, so the
                    // repository read below picks it up.
                    SkillsbookRepository.UpdateTherapistProfile(profile);
                }
            }

            else
            {
                if (!SyncManager.IsOnline)
                {
                    Log.WriteLine("OFFLINE - Getting profile using local repository");
                }
                else
                {
                    Log.WriteLine("Local profile exists, getting from local repository");
                }

            }
            // Every path ends with this repository read, so the result is what is stored locally,
            // including any profile just saved.
            profile = GetEmployeeProfileFromRepository(therapistID);
            return profile;
        }

        public static List<CARDTherapistProfile> GetProfiles(List<int> therapistIDs, bool localOnly)
        {
            List<CARDTherapistProfile> profiles = null;
            // Duplicate IDs are dropped before both the service call and the repository read, e.g.
            // [3, 7, 3] becomes [3, 7].
            var uniqueTherapistIDs = therapistIDs.Distinct().ToList();
            if (SyncManager.IsOnline && !localOnly)
            {
                Log.WriteLine("Retreiving profiles from service");
                // A null result leaves the repository as it was; the method still returns whatever
                // is stored locally.
                var profileResults = ServiceProxy.GetEmployeeProfiles(LoginClientManager.UserContext, uniqueTherapistIDs);
                if (profileResults != null)
                {
                    foreach (var profileResult in profileResults)
                    {
                        var profile = ClientModelConverters.ToCARDTherapistProfile(profileResult, LoginClientManager.UserType);
                        SkillsbookRepository.UpdateTherapistProfile(profile);
                    }
                }
            }

            else
            {
                if (localOnly) Log.WriteLine("Getting profiles using local repository");
                else Log.WriteLine("OFFLINE - Getting profiles using local repository");
            }
            profiles = SkillsbookRepository.GetTherapistProfiles(uniqueTherapistIDs, LoginClientManager.UserType);
            return profiles;
        }

        public static void ProcessAndPostQueries(List<Skillsbook.Model.DeviceQuery> queries, UserContext userContext)
        {

            foreach (var query in queries)
            {
                // Each query runs locally first so its Results travel with it to SaveQuery;
                // queries are handled in list order with one service call each.
                query.Results = SkillsbookRepository.RunQuery(query.CommandText);

                Log.WriteLine("Run query {0} '{1}'", query.QueryID, query.CommandText);
                ServiceProxy.SaveQuery(userContext, query);
            }
        }

        public static Task ProcessAndPostQueriesAsync(List<Skillsbook.Model.DeviceQuery> queries, UserContext userContext)
        {
            // An empty list yields null rather than a Task, so callers must check before awaiting.
            if (queries.Count == 0) return null;

            return Task.Factory.StartNew(() => { ProcessAndPostQueries(queries, userContext); });
        }

        public static Task<List<CARDTherapistProfile>> GetProfilesAsync(List<int> therapistIDs)
        {
            // Always allows the service call; when offline GetProfiles still falls back to local
            // data.
            return Task.Factory.StartNew(() => { return GetProfiles(therapistIDs, false); });
        }



        public static CARDTherapistProfile GetEmployeeProfileFromRepository()
        {
            // Uses the logged-in therapist's ID.
            return GetEmployeeProfileFromRepository(LoginClientManager.TherapistID);
        }

        public static CARDTherapistProfile GetEmployeeProfileFromRepository(int therapistID)
        {
            return SkillsbookRepository.GetTherapistProfile(therapistID, LoginClientManager.UserType);
        }

        public static bool RetrievePayPeriods()
        {
            bool success = false;
            // Returns false when offline or when the service gives back null, and the stored pay
            // periods are then left untouched.
            if (SyncManager.IsOnline)
            {
                Log.WriteLine("Retrieving pay periods from service");
                var payPeriodResults = ServiceProxy.GetPayPeriods(LoginClientManager.UserContext);
                if (payPeriodResults != null)
                {
                    var payPeriods = ClientModelConverters.ToCARDPayPeriods(payPeriodResults);
                    SkillsbookRepository.UpdatePayPeriods(payPeriods);
                    success = true;
                }

            }
            return success;
        }

        public static List<CARDPayPeriod> GetPayPeriods()
        {
            // The refresh result is ignored, so stored pay periods are returned even when the
            // service could not be reached.
            RetrievePayPeriods();
            return SkillsbookRepository.GetPayPeriods();
           
        }
    }
}
