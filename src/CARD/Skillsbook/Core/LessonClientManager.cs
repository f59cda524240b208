using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CARD.Core.Model;
using CARD.Skillsbook.Helpers;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A patient's lessons, SDs (activities) and exemplars, loaded from the service when an
    /// appointment starts and read locally by the data sheets; the appointment's selections,
    /// trials and notes, kept locally and posted when the appointment completes.
    /// </summary>
    public static class LessonClientManager
    {
        /// <summary>
        /// The tables posted with an appointment's trials. The trials of an appointment, and its
        /// set notes, wait in the sync queue under the appointment's ID and are posted together.
        /// </summary>
        static readonly RepositoryTable[] trialTables = { RepositoryTable.AppointmentTrials, RepositoryTable.AppointmentTrialNote, RepositoryTable.PatientExemplar, RepositoryTable.GeneralizationType, RepositoryTable.MandNote };

        /// <summary>
        /// Stores the patient's lessons, SDs, exemplars, prompts, generalization types, trial
        /// history and mastery criteria from the service; offline, or when a call fails, the stored
        /// ones stay.
        /// </summary>
        public static async Task LoadLessonAndBehaviorsAsync(CARDAppointment appointment, bool showHud)
        {
            if (showHud) MessageManager.ShowBlockingMessage("Downloading Lessons...");
            try
            {
                if (!SyncManager.IsOnline) return;
                var userContext = LoginClientManager.UserContext;
                var info = await Task.Run(() => ServiceProxy.GetPatientLessons(userContext, appointment.PatientID, appointment.ScheduledStartTime, appointment.TherapistID));
                if (info == null) return;
                int patientID = appointment.PatientID;
                SkillsbookRepository.UpdatePatientLessons(patientID,
                    ClientModelConverters.ToCARDPatientLessons(info.Lessons ?? new List<Lesson>(), patientID),
                    ClientModelConverters.ToCARDPatientSDs(info.SDs ?? new List<PatientSD>()),
                    ClientModelConverters.ToCARDPatientExemplars(info.Exemplars ?? new List<PatientExemplar>()),
                    ClientModelConverters.ToCARDPromptDetails(info.Prompts ?? new List<PatientPrompt>(), patientID));
                SkillsbookRepository.UpdateGeneralizationTypes(patientID, ClientModelConverters.ToCARDGeneralizationTypes(info.GeneralizationTypes ?? new List<GeneralizationType>()));
                SkillsbookRepository.UpdateLessonHistory(patientID,
                    ClientModelConverters.ToCARDLessonAppointments(info.Appointments ?? new List<LessonAppointment>(), patientID),
                    ClientModelConverters.ToCARDPatientTrials(info.Trials ?? new List<Trial>(), appointment.UserType));
                var criteria = await Task.Run(() => ServiceProxy.GetMasteryCriteria(userContext, patientID));
                if (criteria != null) SkillsbookRepository.UpdateMasteryCriteria(patientID, criteria.Select(ClientModelConverters.ToCARDPatientMasteryCriteria).ToList());
            }
            finally
            {
                if (showHud) MessageManager.Dismiss(NotificationMessageType.BlockingHUDMessage);
            }
        }

        /// <summary>
        /// The criterion that the data sheet's mastery strategy takes for the activity: its own, else
        /// the sheet's all-items one, else an empty one.
        /// </summary>
        public static CARDPatientMasteryCriteria GetMasteryCriteriaLocally(int patientID, int questionID, WorksheetType worksheetType)
        {
            var all = SkillsbookRepository.GetMasteryCriteria(patientID).Select(ClientModelConverters.ToMasteryCriteria).ToList();
            var strategy = MasteryCalculator.ExemplarStrategy(0, null, null, all, worksheetType, false);
            return ClientModelConverters.ToCARDPatientMasteryCriteria(MasteryCriteria.LookupCriteria(strategy.MasteryCriteriaItemType, strategy.MasteryCriteriaAllType, all, patientID, questionID));
        }

        public static List<CARDPatientLesson> GetLessonsForPatientLocally(int patientID, WorksheetType worksheetType)
        {
            var lessonIDs = new HashSet<int>(SkillsbookRepository.GetPatientSDs(patientID).Where(s => s.WorksheetType == worksheetType).Select(s => s.LessonID));
            return SkillsbookRepository.GetPatientLessons(patientID).Where(l => lessonIDs.Contains(l.LessonID)).ToList();
        }

        public static CARDPatientLesson GetLessonLocally(int lessonID, int patientID)
        {
            return SkillsbookRepository.GetPatientLessons(patientID).FirstOrDefault(l => l.LessonID == lessonID);
        }

        public static List<CARDPatientSD> GetSDsForLessonLocally(int patientID, int lessonID, WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetPatientSDs(patientID).Where(s => s.LessonID == lessonID && s.WorksheetType == worksheetType).ToList();
        }

        /// <summary>
        /// The SD as the data sheet has it, else as another sheet has it.
        /// </summary>
        public static CARDPatientSD GetSDLocally(int patientID, int sdID, WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetPatientSDs(patientID).Where(s => s.SDID == sdID).OrderBy(s => s.WorksheetType == worksheetType ? 0 : 1).FirstOrDefault();
        }

        /// <summary>
        /// The exemplar as the data sheet has it, else as another sheet has it.
        /// </summary>
        public static CARDPatientExemplar GetExemplarLocally(int patientID, int exemplarID, WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetPatientExemplars(patientID).Where(e => e.ExemplarID == exemplarID).OrderBy(e => e.WorksheetType == worksheetType ? 0 : 1).FirstOrDefault();
        }

        /// <summary>
        /// The patient's person and place types, then the activity's exemplars as stimulus types.
        /// </summary>
        public static List<CARDGeneralizationType> GetGeneralizationTypesForPatient(int patientID, int sdID)
        {
            var types = SkillsbookRepository.GetGeneralizationTypes(patientID);
            types.AddRange(SkillsbookRepository.GetPatientExemplars(patientID).Where(e => e.QuestionID == sdID && e.ExemplarID != 0)
                                               .GroupBy(e => e.ExemplarID).Select(g => g.First())
                                               .Select(e => new CARDGeneralizationType { Key = e.ExemplarID, PatientID = patientID, GeneralizationCategory = GeneralizationCategory.Stimulus, Name = e.NameHTML, NameHTML = e.NameHTML }));
            return types;
        }

        /// <summary>
        /// Adds a person or place type for the patient, posted with the appointment.
        /// </summary>
        public static void SaveNewGeneralizationType(int patientID, GeneralizationCategory category, string name, int appointmentID)
        {
            var type = new CARDGeneralizationType { PatientID = patientID, AppointmentID = appointmentID, GeneralizationCategory = category, Name = name, NameHTML = name };
            SkillsbookRepository.SaveGeneralizationType(type);
            QueueForPost(RepositoryTable.GeneralizationType, type.ID, appointmentID, patientID, LoginClientManager.TherapistID, LoginClientManager.UserType);
        }

        /// <summary>
        /// The prompts the data sheet offers.
        /// </summary>
        public static List<PromptType> GetPrompts(WorksheetType worksheetType)
        {
            return Enum.GetValues(typeof(PromptType)).Cast<PromptType>().ToList();
        }

        /// <summary>
        /// The supervisors' notes on the lesson, from the service when online, else as stored.
        /// </summary>
        public static Task<List<CARDPatientLessonNote>> GetPatientLessonNotesAsync(int lessonID, int patientID)
        {
            return Task.Run(() =>
            {
                if (SyncManager.IsOnline)
                {
                    var notes = ServiceProxy.GetLessonNotes(LoginClientManager.UserContext, patientID, lessonID);
                    if (notes != null) SkillsbookRepository.UpdatePatientLessonNotes(lessonID, patientID, ClientModelConverters.ToCARDPatientLessonNotes(notes));
                }
                return SkillsbookRepository.GetPatientLessonNotes(lessonID, patientID);
            });
        }

        public static List<CARDSelectedItem> GetSelectedItemsForAppointmentLocally(int appointmentID, SelectionType selectionType)
        {
            return SkillsbookRepository.GetSelectedItems(appointmentID, selectionType);
        }

        /// <summary>
        /// The exemplars of the patient's templates of that type that are shown in the logbook and
        /// not chosen for the appointment yet, in template order.
        /// </summary>
        public static List<CARDSelectedItem> GetSelectedItemsForTemplate(int patientID, int appointmentID, SelectionType selectionType)
        {
            var chosen = new HashSet<int>(SkillsbookRepository.GetSelectedItems(appointmentID, selectionType).Select(i => i.ItemID));
            return SkillsbookRepository.GetPatientExemplarTemplates(patientID).Where(t => t.WorksheetType == (int)selectionType && t.IsShownInLogbook)
                                       .SelectMany(t => t.ExemplarIDList).Distinct().Where(id => !chosen.Contains(id))
                                       .Select((id, i) => new CARDSelectedItem { AppointmentID = appointmentID, ItemID = id, OrderNumber = i, SelectionType = selectionType, UserType = LoginClientManager.UserType })
                                       .ToList();
        }

        /// <summary>
        /// Replaces the appointment's items of that type with these.
        /// </summary>
        public static void UpdateSelectedItemsForAppointmentLocally(List<CARDSelectedItem> items, int appointmentID, SelectionType selectionType)
        {
            items.ForEach(i => { i.ID = 0; i.AppointmentID = appointmentID; i.SelectionType = selectionType; });
            SkillsbookRepository.UpdateSelectedItems(appointmentID, selectionType, items);
        }

        /// <summary>
        /// Replaces the appointment's items of that type with the IDs in this order.
        /// </summary>
        public static void UpdateSelectedItemsForAppointmentLocally(List<int> orderedIds, int appointmentID, SelectionType selectionType)
        {
            UpdateSelectedItemsForAppointmentLocally(orderedIds.Select((id, i) => new CARDSelectedItem { ItemID = id, OrderNumber = i, UserType = LoginClientManager.UserType }).ToList(), appointmentID, selectionType);
        }

        public static List<CARDSelectedItem> ReorderSelectedItemsList(List<CARDSelectedItem> items)
        {
            return items.OrderBy(i => i.OrderNumber).ToList();
        }

        /// <summary>
        /// The items' SDs in the items' order; items whose SD is not stored are left out.
        /// </summary>
        public static List<CARDPatientSD> SelectedItemToPatientSD(List<CARDSelectedItem> items, int patientID)
        {
            return items.Select(i => GetSDLocally(patientID, i.ItemID, WorksheetType.NetSD)).Where(s => s != null).ToList();
        }

        public static List<CARDPatientExemplar> SelectedItemToPatientExemplar(List<CARDSelectedItem> items, int patientID)
        {
            return items.Select(i => GetExemplarLocally(patientID, i.ItemID, WorksheetType.NetExemplar)).Where(e => e != null).ToList();
        }

        /// <summary>
        /// The appointment's DTT selection with its lesson and activity, or null.
        /// </summary>
        public static CARDDttSelection GetDttSelectionForAppointmentLocally(int appointmentID)
        {
            var selection = SkillsbookRepository.GetDttSelection(appointmentID);
            if (selection != null)
            {
                selection.Lesson = GetLessonLocally(selection.LessonID, selection.PatientID);
                selection.SD = GetSDLocally(selection.PatientID, selection.SDID, WorksheetType.Dtt);
            }
            return selection;
        }

        /// <summary>
        /// Stores the selection, its lesson and activity by ID, as the appointment's DTT selection.
        /// </summary>
        public static void SaveDttSelectionForAppointmentLocally(CARDDttSelection selection)
        {
            selection.LessonID = selection.Lesson.LessonID;
            selection.SDID = selection.SD.SDID;
            SkillsbookRepository.SaveDttSelection(selection);
        }

        public static void DeleteDttSelectionForAppointmentLocally(int appointmentID)
        {
            SkillsbookRepository.DeleteDttSelection(appointmentID);
        }

        /// <summary>
        /// One more than the highest set number of the appointment's trials on the data sheet.
        /// </summary>
        public static int GetNextTrialSetNumber(int appointmentID, WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetAppointmentTrials(appointmentID).Where(t => t.WorksheetType == worksheetType).Select(t => t.SetNumber).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Stores the trial and queues the appointment's trials for posting.
        /// </summary>
        public static void SaveSdTrialLocally(CARDPatientTrial trial, bool showConfirmation = false)
        {
            SkillsbookRepository.SaveTrial(trial);
            QueueForPost(RepositoryTable.AppointmentTrials, trial.AppointmentID, trial.AppointmentID, trial.PatientID, trial.TherapistID, trial.UserType);
            if (showConfirmation) Log.WriteLine("Saved trial {0} of set {1}", trial.TrialNumber, trial.SetNumber);
        }

        public static void RemoveNetSDTrialLocally(CARDPatientTrial trial)
        {
            SkillsbookRepository.DeleteTrial(trial);
            QueueForPost(RepositoryTable.AppointmentTrials, trial.AppointmentID, trial.AppointmentID, trial.PatientID, trial.TherapistID, trial.UserType);
        }

        public static CARDPatientTrialNote GetTrialHistoryNote(int appointmentID, int setNumber, WorksheetType worksheetType)
        {
            return SkillsbookRepository.GetTrialNotes(appointmentID).FirstOrDefault(n => n.SetNumber == setNumber && n.WorksheetType == worksheetType);
        }

        public static void SaveTrialNoteLocally(CARDPatientTrialNote note)
        {
            SkillsbookRepository.SaveTrialNote(note);
            QueueForPost(RepositoryTable.AppointmentTrialNote, note.AppointmentID, note.AppointmentID, note.PatientID, note.TherapistID, note.UserType);
        }

        /// <summary>
        /// Marks the appointment's queued trials, set notes, exemplars, generalization types and
        /// mand notes ready and posts the queue.
        /// </summary>
        public static void PostTrialsAndExemplarsAndMandNotes(int appointmentID, bool makePostAsync)
        {
            MarkReadyToPost(appointmentID, trialTables);
            SyncManager.PostChangesAsync(makePostAsync);
        }

        internal static void MarkReadyToPost(int appointmentID, params RepositoryTable[] tables)
        {
            var serviceType = SettingsClientManager.AppSettings.ServiceType;
            foreach (var row in tables.SelectMany(t => SkillsbookRepository.GetDirtyRows(t, serviceType)).Where(r => r.AppointmentID == appointmentID && !r.ReadyToPost))
            {
                row.ReadyToPost = true;
                SkillsbookRepository.SaveDirtyRow(row);
            }
        }

        internal static void QueueForPost(RepositoryTable table, int key, int appointmentID, int patientID, int therapistID, UserType userType)
        {
            SkillsbookRepository.SaveDirtyRow(TableDirtyRow.CreateRow(key, table, SettingsClientManager.AppSettings.ServiceType, appointmentID, therapistID, userType, false, 0, patientID));
        }

        /// <summary>
        /// Posts what a queued row of the trial, set note, exemplar, generalization type, mand note
        /// or behavior tables stands for; true when posted or when nothing is left to post.
        /// </summary>
        public static bool PostDirtyRow(TableDirtyRow row, UserContext userContext)
        {
            switch (row.Table)
            {
                case RepositoryTable.AppointmentTrials:
                case RepositoryTable.AppointmentTrialNote:
                    return PostTrials(row.RowKeyInt, userContext);
                case RepositoryTable.PatientExemplar:
                    var exemplar = SkillsbookRepository.GetPatientExemplar(row.RowKeyInt);
                    if (exemplar == null) return true;
                    var saved = ServiceProxy.SaveExemplar(userContext, ClientModelConverters.ToExemplar(exemplar), exemplar.PatientID, row.DateCreatedUtc.ToLocalTime(), exemplar.WorksheetType);
                    if (saved == null) return false;
                    exemplar.ExemplarID = saved.Value;
                    SkillsbookRepository.UpdatePatientExemplar(exemplar);
                    return true;
                case RepositoryTable.GeneralizationType:
                    var type = SkillsbookRepository.GetGeneralizationType(row.RowKeyInt);
                    return type == null || ServiceProxy.SaveGeneralizationType(userContext, ClientModelConverters.ToGeneralizationType(type)) != null;
                case RepositoryTable.MandNote:
                    var note = SkillsbookRepository.GetMandNote(row.RowKeyInt);
                    return note == null || ServiceProxy.SaveSkillNote(userContext, ClientModelConverters.ToSkillNote(note)) != null;
                default:
                    return BehaviorClientManager.PostDirtyRow(row, userContext);
            }
        }

        /// <summary>
        /// Sends all the appointment's trials and set notes, the NET activity ones to /netsd and
        /// the others to /trial; the service replaces what it had for the appointment.
        /// </summary>
        static bool PostTrials(int appointmentID, UserContext userContext)
        {
            var trials = SkillsbookRepository.GetAppointmentTrials(appointmentID);
            var notes = SkillsbookRepository.GetTrialNotes(appointmentID);
            var appointment = SkillsbookRepository.GetAppointment(appointmentID, userContext.UserType);
            var start = appointment != null ? appointment.ActualStartTime : trials.Select(t => t.DateCreated).DefaultIfEmpty().Min();
            bool posted = true;
            foreach (var netSD in new[] { false, true })
            {
                var setTrials = trials.Where(t => (t.WorksheetType == WorksheetType.NetSD) == netSD).Select(t => ClientModelConverters.ToTrial(t, start)).ToList();
                var setNotes = notes.Where(n => (n.WorksheetType == WorksheetType.NetSD) == netSD).Select(ClientModelConverters.ToTrialSetNote).ToList();
                if (setTrials.Count == 0 && setNotes.Count == 0) continue;
                posted &= netSD ? ServiceProxy.SaveNetSdTrials(userContext, setTrials, setNotes) : ServiceProxy.SaveTrials(userContext, setTrials, setNotes);
            }
            return posted;
        }

        /// <summary>
        /// The patient's program checklist over the last ten appointments with trials or started
        /// here.
        /// </summary>
        public static ProgramCheckListSummary GetProgramCheckListSummary(int patientID)
        {
            var appointments = PatientAppointments(patientID).Take(10).ToList();
            var trials = SkillsbookRepository.GetPatientTrials(patientID);
            var exemplarSDs = SkillsbookRepository.GetPatientExemplars(patientID).GroupBy(e => e.ExemplarID).ToDictionary(g => g.Key, g => g.First().QuestionID);
            var tried = new HashSet<Tuple<int, int>>(trials.Select(t => Tuple.Create(t.AppointmentID, t.SDID != 0 ? t.SDID : exemplarSDs.TryGetValue(t.ExemplarID, out int sdID) ? sdID : 0)));
            var sds = SkillsbookRepository.GetPatientSDs(patientID);
            return new ProgramCheckListSummary
            {
                Appointments = appointments,
                Lessons = SkillsbookRepository.GetPatientLessons(patientID).Select(l => new ProgramCheckListLessons
                {
                    LessonName = l.Name,
                    SDs = sds.Where(s => s.LessonID == l.LessonID).GroupBy(s => s.SDID).Select(g => new ProgramCheckListSDs
                    {
                        SDText = g.First().DisplayText,
                        isHighPriority = g.Any(s => s.IsHighPriority),
                        isChecked = appointments.Select(a => tried.Contains(Tuple.Create(a.AppointmentID, g.Key))).ToList()
                    }).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// The NET sets on the data sheet that ran the activity (SD trackOutcomeID) for its patient,
        /// newest first, each with its activities' share of correct trials.
        /// </summary>
        public static List<OverallNetActivitySet> PatientOverallSummaryLocally(int trackOutcomeID, WorksheetType worksheetType)
        {
            var outcome = SkillsbookRepository.GetPatientSD(trackOutcomeID);
            int patientID = outcome != null ? outcome.PatientID : 0;
            var names = PatientAppointments(patientID).ToDictionary(a => a.AppointmentID, a => a.TherapistName);
            var lessons = SkillsbookRepository.GetPatientLessons(patientID);
            return SkillsbookRepository.GetPatientTrials(patientID).Where(t => t.WorksheetType == worksheetType)
                .GroupBy(t => new { t.AppointmentID, t.SetNumber })
                .Where(set => set.Any(t => t.SDID == trackOutcomeID))
                .OrderByDescending(set => set.Min(t => t.DateCreated))
                .Select(set => new OverallNetActivitySet
                {
                    SetNumber = set.Key.SetNumber,
                    AppointmentID = set.Key.AppointmentID,
                    TherapistName = names.TryGetValue(set.Key.AppointmentID, out string name) ? name : "",
                    Location = Convert.ToString(set.Select(t => t.Location).FirstOrDefault(l => l != null)),
                    Date = set.Min(t => t.DateCreated).ToShortDateString(),
                    FirstTrialDate = set.Min(t => t.DateCreated).ToString("g"),
                    OverallCorrect = PercentCorrect(set),
                    Activities = set.GroupBy(t => t.SDID).Select(a =>
                    {
                        var sd = GetSDLocally(patientID, a.Key, worksheetType);
                        var lesson = lessons.FirstOrDefault(l => sd != null && l.LessonID == sd.LessonID);
                        return new OverallNetActivity { LessonName = lesson != null ? lesson.Name : "", ActivityName = sd != null ? sd.DisplayText : "", TargetCorrect = PercentCorrect(a) };
                    }).ToList()
                }).ToList();
        }

        /// <summary>
        /// The share of trials answered correctly without a prompt, from 0 to 1.
        /// </summary>
        static float PercentCorrect(IEnumerable<CARDPatientTrial> trials)
        {
            return (float)trials.Count(t => t.Response == DiscreteTrialResponseType.Correct && t.CARDPromptID == 0) / trials.Count();
        }

        /// <summary>
        /// The patient's earlier appointments the service sent and those started here, newest
        /// first.
        /// </summary>
        static List<AppointmentList> PatientAppointments(int patientID)
        {
            var history = SkillsbookRepository.GetLessonAppointments(patientID).Select(a => new AppointmentList { AppointmentID = a.ID, ActualStartTime = a.ActualStartTime, ActualEndTime = a.ActualEndTime, TherapistName = a.TherapistName }).ToList();
            var started = new[] { CARDAppointmentState.InProgress, CARDAppointmentState.Stopped, CARDAppointmentState.Completed, CARDAppointmentState.CompletedUnposted };
            var local = SkillsbookRepository.GetPatientAppointments(patientID)
                .Where(a => started.Contains(a.State) && !history.Any(h => h.AppointmentID == a.AppointmentID))
                .Select(a =>
                {
                    var profile = SkillsbookRepository.GetTherapistProfile(a.TherapistID, a.UserType);
                    return new AppointmentList { AppointmentID = a.AppointmentID, ActualStartTime = a.ActualStartTime, ActualEndTime = a.ActualEndTime, TherapistName = profile != null ? profile.Fullname : "" };
                });
            return history.Concat(local).OrderByDescending(a => a.ActualStartTime).ToList();
        }
    }
}
