/*
 * Loads the patient list for the logged-in therapist and user type, optionally on a background
 * task. When online and not limited to local data, it fetches patients from the service, converts
 * them and stores them in the repository, then reads the returned list from the repository.
 */
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public class PatientClientManager
    {
        public static Task<List<CARDPatient>> GetPatientsAsync(bool localOnly)
        {
            // Wraps the synchronous load in a task.
            return Task.Factory.StartNew(() =>
            {
                return GetPatients(localOnly);
            });
        }

        public static List<CARDPatient> GetPatients(bool localOnly)
        {
            int therapistID = LoginClientManager.TherapistID;
            UserType userType = LoginClientManager.UserType;
            List<CARDPatient> result = null;

            if (SyncManager.IsOnline && !localOnly)
            {
                Log.WriteLine("Fetching patients from service");
                List<Patient> patients = ServiceProxy.GetPatients(LoginClientManager.UserContext, therapistID);
                // A null reply skips the update, so the read below returns the patients already
                // stored.
                if (patients != null)
                {
                    result = patients.ToCARDPatient(therapistID, userType);
                    SkillsbookRepository.UpdatePatients(therapistID, userType, result);
                }
            }

            result = SkillsbookRepository.GetPatients(therapistID, userType);

            return result;
        }
    }
}
