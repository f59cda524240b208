using System;
using System.Linq;
using CARD.Core.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A patient's behaviors: their counts in the running session, and the posting of what an
    /// appointment recorded.
    /// </summary>
    public static class BehaviorClientManager
    {
        /// <summary>
        /// Starts the patient's behavior counts again from zero.
        /// </summary>
        public static void ResetPatientBehaviorStats(int patientID)
        {
            foreach (var behavior in SkillsbookRepository.GetPatientBehaviors(patientID))
            {
                behavior.Occurrences = 0;
                behavior.Opportunities = 0;
                behavior.Duration = TimeSpan.Zero;
                SkillsbookRepository.UpdatePatientBehavior(behavior);
            }
        }

        /// <summary>
        /// Marks the appointment's queued behaviors, behavior notes and behavior data ready and
        /// posts the queue.
        /// </summary>
        public static void PostAllBehaviorInformation(int appointmentID, bool makePostAsync)
        {
            LessonClientManager.MarkReadyToPost(appointmentID, RepositoryTable.PatientBehavior, RepositoryTable.BehaviorNote, RepositoryTable.BehaviorData);
            SyncManager.PostChangesAsync(makePostAsync);
        }

        /// <summary>
        /// True when the service answered with its behavior lookups.
        /// </summary>
        public static bool RetrieveBehaviorLookups()
        {
            return SyncManager.IsOnline && ServiceProxy.GetBehaviorLookups(LoginClientManager.UserContext) != null;
        }

        /// <summary>
        /// Posts the behavior, the note or the appointment's behavior data (keyed by appointment)
        /// that the queued row stands for; rows of other tables are not posted here.
        /// </summary>
        internal static bool PostDirtyRow(TableDirtyRow row, UserContext userContext)
        {
            switch (row.Table)
            {
                case RepositoryTable.PatientBehavior:
                    var behavior = SkillsbookRepository.GetPatientBehavior(row.RowKeyInt);
                    return behavior == null || ServiceProxy.SaveBehavior(userContext, ClientModelConverters.ToPatientBehavior(behavior)) != null;
                case RepositoryTable.BehaviorNote:
                    var note = SkillsbookRepository.GetBehaviorNote(row.RowKeyInt);
                    return note == null || ServiceProxy.SaveBehaviorNote(userContext, ClientModelConverters.ToBehaviorNote(note)) != null;
                case RepositoryTable.BehaviorData:
                    var data = SkillsbookRepository.GetBehaviorData(row.RowKeyInt);
                    var appointment = SkillsbookRepository.GetAppointment(row.RowKeyInt, userContext.UserType);
                    if (data.Count == 0 || appointment == null) return true;
                    return ServiceProxy.SaveBehaviorData(userContext, appointment.ActualStartTime, appointment.ActualEndTime - appointment.ActualStartTime, data.Select(ClientModelConverters.ToPatientBehaviorEvent).ToList());
                default:
                    return false;
            }
        }
    }
}
