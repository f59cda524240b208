/*
 * Keeps the patient's lesson plan and session data in the local SQLite store. Getters filter and
 * order one table each, while the Update methods replace a patient's or appointment's rows with
 * what the service sent by deleting first and then inserting. For exemplars, generalization types
 * and lesson-history trials, rows whose changes still wait in the sync queue are spared from the
 * delete: PendingRowKeys collects their keys from TableDirtyRow, and those methods read it before
 * deleting anything. Writes go either through the class's Insert and Upsert helpers, which take
 * the store's lock, or straight to the connection from Ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CARD.Core.Model;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    // Lessons, SDs, exemplars, prompts, trials, selections, generalization types, mand notes and
    // behaviors.
    public static partial class SkillsbookRepository
    {
        /// <summary>
        /// Keys of the rows of the table whose changes wait in the sync queue.
        /// </summary>
        static HashSet<int> PendingRowKeys(RepositoryTable table)
        {
            // Matches on table only, so queue entries of every service type and user type count.
            // The ToList runs that filter in SQLite, and RowKeyInt is then read in memory. An
            // empty queue gives an empty set, and the callers then replace every row.
            return new HashSet<int>(Table<TableDirtyRow>().Where(r => r.Table == table).ToList().Select(r => r.RowKeyInt));
        }

        /// <summary>
        /// Replaces the patient's lessons, SDs, exemplars and prompts with the service's; exemplars
        /// added here and not yet posted stay.
        /// </summary>
        public static void UpdatePatientLessons(int patientID, List<CARDPatientLesson> lessons, List<CARDPatientSD> sds, List<CARDPatientExemplar> exemplars, List<CARDPromptDetail> prompts)
        {
            // Only exemplars are guarded; the patient's lessons, SDs and prompts are deleted
            // outright.
            var pending = PendingRowKeys(RepositoryTable.PatientExemplar);
            Table<CARDPatientLesson>().Delete(l => l.PatientID == patientID);
            Table<CARDPatientSD>().Delete(s => s.PatientID == patientID);
            // The pending test runs in memory, so the rows are loaded first and deleted one by
            // one. Example: stored exemplars 5 and 6 with 6 queued delete only 5.
            Table<CARDPatientExemplar>().Where(e => e.PatientID == patientID).ToList().Where(e => !pending.Contains(e.ID)).ToList().ForEach(e => Ready<CARDPatientExemplar>().Delete(e));
            Table<CARDPromptDetail>().Delete(p => p.PatientID == patientID);
            lessons.ForEach(Insert);
            sds.ForEach(Insert);
            exemplars.ForEach(Insert);
            prompts.ForEach(Insert);
        }

        /// <summary>
        /// Replaces the patient's generalization types with the service's; types added here and not
        /// yet posted stay.
        /// </summary>
        public static void UpdateGeneralizationTypes(int patientID, List<CARDGeneralizationType> types)
        {
            var pending = PendingRowKeys(RepositoryTable.GeneralizationType);
            // Same guarded delete as for exemplars: only the patient's types whose ID is not
            // queued are removed.
            Table<CARDGeneralizationType>().Where(t => t.PatientID == patientID).ToList().Where(t => !pending.Contains(t.ID)).ToList().ForEach(t => Ready<CARDGeneralizationType>().Delete(t));
            // Each service type goes through SaveGeneralizationType, so its Key becomes the ID it
            // gets here.
            types.ForEach(SaveGeneralizationType);
        }

        /// <summary>
        /// Replaces the patient's earlier appointments and their trials with the service's, except
        /// the trials of appointments whose trials wait to be posted.
        /// </summary>
        public static void UpdateLessonHistory(int patientID, List<CARDLessonAppointment> appointments, List<CARDPatientTrial> trials)
        {
            // These are the appointment IDs whose trials may be replaced: those the service's
            // appointments or trials name, less the queued ones. Example: appointments 10 and 11,
            // trials of 11 and 12, and a queue holding 11 give {10, 12}.
            var pending = PendingRowKeys(RepositoryTable.AppointmentTrials);
            var ids = new HashSet<int>(appointments.Select(a => a.ID).Concat(trials.Select(t => t.AppointmentID)).Where(id => !pending.Contains(id)));
            // Lesson appointments are not guarded and are all replaced.
            Table<CARDLessonAppointment>().Delete(a => a.PatientID == patientID);
            // Only trials of appointments in ids are deleted. In the example, the stored trials of
            // 11 stay, and so do trials of appointments the service did not mention.
            Table<CARDPatientTrial>().Where(t => t.PatientID == patientID).ToList().Where(t => ids.Contains(t.AppointmentID)).ToList().ForEach(t => Ready<CARDPatientTrial>().Delete(t));
            // InsertOrReplace keeps each appointment's service ID and replaces a row stored under
            // the same key.
            appointments.ForEach(a => Ready<CARDLessonAppointment>().InsertOrReplace(a));
            // The service's trials for queued appointments are dropped, so the stored ones are not
            // doubled.
            trials.Where(t => ids.Contains(t.AppointmentID)).ToList().ForEach(Insert);
        }

        public static List<CARDPatientLesson> GetPatientLessons(int patientID)
        {
            // Sorted by lesson name.
            return Table<CARDPatientLesson>().Where(l => l.PatientID == patientID).OrderBy(l => l.Name).ToList();
        }

        public static List<CARDPatientSD> GetPatientSDs(int patientID)
        {
            return Table<CARDPatientSD>().Where(s => s.PatientID == patientID).OrderBy(s => s.ID).ToList();
        }

        /// <summary>
        /// The SD with that ID, of any patient and data sheet; null when none is stored.
        /// </summary>
        public static CARDPatientSD GetPatientSD(int sdID)
        {
            return Table<CARDPatientSD>().Where(s => s.SDID == sdID).FirstOrDefault();
        }

        public static List<CARDPatientExemplar> GetPatientExemplars(int patientID)
        {
            return Table<CARDPatientExemplar>().Where(e => e.PatientID == patientID).OrderBy(e => e.ID).ToList();
        }

        public static CARDPatientExemplar GetPatientExemplar(int id)
        {
            return Table<CARDPatientExemplar>().Where(e => e.ID == id).FirstOrDefault();
        }

        public static void UpdatePatientExemplar(CARDPatientExemplar exemplar)
        {
            // Update writes by primary key and adds no row when none has that ID.
            Ready<CARDPatientExemplar>().Update(exemplar);
        }

        public static List<CARDPatientExemplarTemplate> GetPatientExemplarTemplates(int patientID)
        {
            return Table<CARDPatientExemplarTemplate>().Where(t => t.PatientID == patientID).ToList();
        }

        /// <summary>
        /// The patient's own wording of the prompt for the activity, else for every activity; null
        /// when the plan has none.
        /// </summary>
        public static CARDPromptDetail GetPromptByPromptID(int promptID, int sdID, int patientID, WorksheetType worksheetType, int clientPromptID)
        {
            // The patient, worksheet and SD filter runs in SQLite. The prompt match runs in
            // memory, by clientPromptID when it is non-zero, else by promptID. Sorting SDID
            // descending puts the activity's own row ahead of the SDID 0 one: with sdID 7, rows
            // for 7 and 0 yield the one for 7.
            return Table<CARDPromptDetail>().Where(p => p.PatientID == patientID && p.WorksheetType == worksheetType && (p.SDID == sdID || p.SDID == 0)).ToList()
                                            .Where(p => clientPromptID != 0 ? p.ClientPromptID == clientPromptID : p.PromptID == promptID)
                                            .OrderByDescending(p => p.SDID).FirstOrDefault();
        }

        public static List<CARDGeneralizationType> GetGeneralizationTypes(int patientID)
        {
            return Table<CARDGeneralizationType>().Where(t => t.PatientID == patientID).OrderBy(t => t.ID).ToList();
        }

        public static CARDGeneralizationType GetGeneralizationType(int id)
        {
            return Table<CARDGeneralizationType>().Where(t => t.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Inserts the type; its Key is its row's ID.
        /// </summary>
        public static void SaveGeneralizationType(CARDGeneralizationType type)
        {
            Insert(type);
            // The second write stores Key, which is known only once the insert has set ID. Without
            // it, the stored row keeps the Key it came with.
            type.Key = type.ID;
            Ready<CARDGeneralizationType>().Update(type);
        }

        public static List<CARDPatientLessonNote> GetPatientLessonNotes(int lessonID, int patientID)
        {
            // Newest note first.
            return Table<CARDPatientLessonNote>().Where(n => n.LessonID == lessonID && n.PatientID == patientID).OrderByDescending(n => n.DateCreated).ToList();
        }

        public static void UpdatePatientLessonNotes(int lessonID, int patientID, List<CARDPatientLessonNote> notes)
        {
            // Delete, then insert: an empty list leaves the lesson with no notes.
            Table<CARDPatientLessonNote>().Delete(n => n.LessonID == lessonID && n.PatientID == patientID);
            notes.ForEach(Insert);
        }

        public static List<CARDPatientMasteryCriteria> GetMasteryCriteria(int patientID)
        {
            return Table<CARDPatientMasteryCriteria>().Where(c => c.PatientID == patientID).ToList();
        }

        public static void UpdateMasteryCriteria(int patientID, List<CARDPatientMasteryCriteria> criteria)
        {
            // Only PatientID is matched, so every stored criterion of the patient is replaced.
            Table<CARDPatientMasteryCriteria>().Delete(c => c.PatientID == patientID);
            criteria.ForEach(Insert);
        }

        public static List<CARDLessonAppointment> GetLessonAppointments(int patientID)
        {
            return Table<CARDLessonAppointment>().Where(a => a.PatientID == patientID).ToList();
        }

        /// <summary>
        /// The patient's appointments kept on the device.
        /// </summary>
        public static List<CARDAppointment> GetPatientAppointments(int patientID)
        {
            // There is no user-type filter, so rows of every user type come back.
            return Table<CARDAppointment>().Where(a => a.PatientID == patientID).ToList();
        }

        public static List<CARDPatientTrial> GetPatientTrials(int patientID)
        {
            // Oldest trial first, by creation time.
            return Table<CARDPatientTrial>().Where(t => t.PatientID == patientID).OrderBy(t => t.DateCreated).ToList();
        }

        public static List<CARDPatientTrial> GetAppointmentTrials(int appointmentID)
        {
            return Table<CARDPatientTrial>().Where(t => t.AppointmentID == appointmentID).OrderBy(t => t.DateCreated).ToList();
        }

        public static void SaveTrial(CARDPatientTrial trial)
        {
            // Insert runs under the store's lock, so afterwards trial.ID holds the new row's key.
            Insert(trial);
        }

        public static void DeleteTrial(CARDPatientTrial trial)
        {
            // Deletes by primary key, so only trial.ID matters.
            Ready<CARDPatientTrial>().Delete<CARDPatientTrial>(trial.ID);
        }

        public static List<CARDPatientTrialNote> GetTrialNotes(int appointmentID)
        {
            return Table<CARDPatientTrialNote>().Where(n => n.AppointmentID == appointmentID).OrderBy(n => n.ID).ToList();
        }

        /// <summary>
        /// Inserts a note with ID 0, else updates the note with its ID.
        /// </summary>
        public static void SaveTrialNote(CARDPatientTrialNote note)
        {
            Upsert(note, n => n.ID == note.ID);
        }

        public static List<CARDSelectedItem> GetSelectedItems(int appointmentID, SelectionType selectionType)
        {
            // Ordered by OrderNumber.
            return Table<CARDSelectedItem>().Where(i => i.AppointmentID == appointmentID && i.SelectionType == selectionType).OrderBy(i => i.OrderNumber).ToList();
        }

        public static void UpdateSelectedItems(int appointmentID, SelectionType selectionType, List<CARDSelectedItem> items)
        {
            // The delete ignores user type, so the appointment's items of that selection type go
            // for every user type.
            Table<CARDSelectedItem>().Delete(i => i.AppointmentID == appointmentID && i.SelectionType == selectionType);
            items.ForEach(Insert);
        }

        public static CARDDttSelection GetDttSelection(int appointmentID)
        {
            // SaveDttSelection matches on AppointmentID, so this returns the selection it stored,
            // or null when there is none.
            return Table<CARDDttSelection>().Where(s => s.AppointmentID == appointmentID).FirstOrDefault();
        }

        /// <summary>
        /// Stores the appointment's selection over the one it had.
        /// </summary>
        public static void SaveDttSelection(CARDDttSelection selection)
        {
            Upsert(selection, s => s.AppointmentID == selection.AppointmentID);
        }

        public static void DeleteDttSelection(int appointmentID)
        {
            Table<CARDDttSelection>().Delete(s => s.AppointmentID == appointmentID);
        }

        public static CARDMandNote GetMandNote(int id)
        {
            return Table<CARDMandNote>().Where(n => n.ID == id).FirstOrDefault();
        }

        public static List<CARDPatientBehavior> GetPatientBehaviors(int patientID)
        {
            return Table<CARDPatientBehavior>().Where(b => b.PatientID == patientID).ToList();
        }

        public static CARDPatientBehavior GetPatientBehavior(int id)
        {
            return Table<CARDPatientBehavior>().Where(b => b.ID == id).FirstOrDefault();
        }

        public static void UpdatePatientBehavior(CARDPatientBehavior behavior)
        {
            // Update by primary key, as in UpdatePatientExemplar.
            Ready<CARDPatientBehavior>().Update(behavior);
        }

        public static CARDBehaviorNote GetBehaviorNote(int id)
        {
            return Table<CARDBehaviorNote>().Where(n => n.ID == id).FirstOrDefault();
        }

        public static List<CARDBehaviorData> GetBehaviorData(int appointmentID)
        {
            return Table<CARDBehaviorData>().Where(d => d.AppointmentID == appointmentID).ToList();
        }

        // Reset: what an appointment reset drops besides the appointment.

        public static void DeletePatientTrials(int appointmentID, UserType userType)
        {
            // Reset deletes are keyed by appointment and user type, so the same appointment ID
            // under another user type keeps its rows.
            Table<CARDPatientTrial>().Delete(t => t.AppointmentID == appointmentID && t.UserType == userType);
        }

        public static void DeletePatientTrialNotes(int appointmentID, UserType userType)
        {
            Table<CARDPatientTrialNote>().Delete(n => n.AppointmentID == appointmentID && n.UserType == userType);
        }

        public static void DeletePatientBehaviors(List<int> patientIDs)
        {
            // Keyed by patient with no user type, so every behavior of the listed patients goes,
            // not just the appointment's.
            Table<CARDPatientBehavior>().Delete(b => patientIDs.Contains(b.PatientID));
        }

        public static void DeletePatientBehaviorNotes(List<int> patientIDs)
        {
            // Like the behaviors above, every behavior note of the listed patients is deleted.
            Table<CARDBehaviorNote>().Delete(n => patientIDs.Contains(n.PatientID));
        }

        public static void DeletePatientBehaviorData(int appointmentID, UserType userType)
        {
            Table<CARDBehaviorData>().Delete(d => d.AppointmentID == appointmentID && d.UserType == userType);
        }

        public static void DeletePatientBehaviorDataSummary(int appointmentID, UserType userType)
        {
            Table<CARDBehaviorDataSummary>().Delete(d => d.AppointmentID == appointmentID && d.UserType == userType);
        }

        public static void DeleteSelectedItemsForAppointment(int appointmentID, UserType userType)
        {
            Table<CARDSelectedItem>().Delete(i => i.AppointmentID == appointmentID && i.UserType == userType);
        }

        public static void DeletePatientMandNotes(int appointmentID, UserType userType)
        {
            Table<CARDMandNote>().Delete(n => n.AppointmentID == appointmentID && n.UserType == userType);
        }
    }
}
