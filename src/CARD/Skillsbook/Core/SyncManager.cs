using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CARD.Core.Model;
using CARD.Skillsbook.Core.Helpers;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The online state, kept by a ConnectivityManager that the app installs, and the posting of
    /// the sync queue (the TableDirtyRow rows) to the service.
    /// </summary>
    public static class SyncManager
    {
        static readonly TimeSpan ConnectivityCheckFrequency = TimeSpan.FromSeconds(30);
        static readonly object postLock = new object();
        static ConnectivityManager connectivityManager;
        static bool isOnline;
        static bool isSyncing;

        static readonly List<IPostForSyncManager> posters = new List<IPostForSyncManager>
        {
            new TablePoster<CARDAppointment>(RepositoryTable.Appointment, id => SkillsbookRepository.GetAppointment(id, LoginClientManager.UserType), PostAppointment),
            new TablePoster<CARDAppointment>(RepositoryTable.Signature, SignatureAppointment, PostAppointment),
            new TablePoster<CARDPatientNote>(RepositoryTable.Note, SkillsbookRepository.GetPatientNote, PostNote),
            new TablePoster<CARDClinicNote>(RepositoryTable.ClinicNote, SkillsbookRepository.GetClinicNote, PostClinicNote),
            new TablePoster<CARDNoteRead>(RepositoryTable.NoteRead, SkillsbookRepository.GetNoteRead, (r, uc) => ServiceProxy.SaveNoteRead(uc, ClientModelConverters.ToNoteRead(r)) != null),
            new TablePoster<CARDParentEmailModel>(RepositoryTable.CARDParentEmailModel, SkillsbookRepository.GetParentEmailModel, (p, uc) => ServiceProxy.SaveParentEmail(uc, ClientModelConverters.ToParentEmailModel(p))),
            new TablePoster<CARDAuthorizedRepsForPatient>(RepositoryTable.AuthorizedRepresentativeName, SkillsbookRepository.GetAuthorizedRepNameForPatient, (r, uc) => ServiceProxy.SaveAuthorizedRep(uc, r) != null)
        };

        /// <summary>
        /// Tables whose rows LessonClientManager posts.
        /// </summary>
        static readonly RepositoryTable[] lessonTables =
        {
            RepositoryTable.AppointmentTrials, RepositoryTable.AppointmentTrialNote, RepositoryTable.PatientExemplar, RepositoryTable.GeneralizationType,
            RepositoryTable.MandNote, RepositoryTable.PatientBehavior, RepositoryTable.BehaviorNote, RepositoryTable.BehaviorData
        };

        /// <summary>
        /// Raised after each pass over the sync queue.
        /// </summary>
        public static event EventHandler FinishedSyncing;

        public static bool IsOnline
        {
            get { return isOnline; }
        }

        public static bool IsSyncing
        {
            get { return isSyncing; }
        }

        /// <summary>
        /// Installs the checker that decides IsOnline, polling the service address every 30
        /// seconds once started.
        /// </summary>
        public static void InitializeConnectivityChecker(ICheckConnectivityAsync checker)
        {
            StopConnectivityChecker();
            var manager = new ConnectivityManager(new Uri(CARDApplicationSetting.Url).Authority, ConnectivityCheckFrequency, checker);
            manager.ConnectivityResponse += (sender, e) => SetReachability(manager.IsConnected);
            connectivityManager = manager;
        }

        /// <summary>
        /// Sets the online state. Coming online while signed in posts the waiting queue when
        /// background posting is enabled.
        /// </summary>
        public static void SetReachability(bool reachable)
        {
            bool cameOnline = reachable && !isOnline;
            isOnline = reachable;
            if (cameOnline && LoginClientManager.IsLoggedIn && SettingsClientManager.AppSettings.EnableBackgroundPosting)
            {
                PostChangesAsync(true);
            }
        }

        /// <summary>
        /// Checks the connection after the wait; the task ends with the check's answer.
        /// </summary>
        public static Task TryConnectAsync(TimeSpan waitBeforeConnecting)
        {
            var manager = connectivityManager;
            var answered = new TaskCompletionSource<bool>();
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                manager.ConnectivityResponse -= handler;
                answered.TrySetResult(manager.IsConnected);
            };
            manager.ConnectivityResponse += handler;
            manager.TryConnectAsync(waitBeforeConnecting);
            return answered.Task;
        }

        public static void StartConnectivityChecker()
        {
            connectivityManager?.Start();
        }

        public static void StopConnectivityChecker()
        {
            connectivityManager?.Stop();
        }

        /// <summary>
        /// Posts every row of the queue that is ready to post for the signed-in user, on a worker
        /// thread when makePostAsync, then raises FinishedSyncing. Does nothing offline or signed
        /// out.
        /// </summary>
        public static Task PostChangesAsync(bool makePostAsync)
        {
            if (makePostAsync)
            {
                return Task.Run(() => PostChanges());
            }
            PostChanges();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A row is deleted once posted and counts a failed attempt otherwise. Rows of the tables
        /// with no poster (Feedback, QuestionResponse) wait in the queue.
        /// </summary>
        static void PostChanges()
        {
            if (!IsOnline || !LoginClientManager.IsLoggedIn)
            {
                return;
            }
            lock (postLock)
            {
                isSyncing = true;
                try
                {
                    var userContext = LoginClientManager.UserContext;
                    foreach (var row in SkillsbookRepository.GetDirtyRowsReadyToPost(SettingsClientManager.AppSettings.ServiceType, userContext.UserType))
                    {
                        var poster = posters.FirstOrDefault(p => p.SyncTable == row.Table);
                        if (poster != null)
                        {
                            Post(row, () =>
                            {
                                poster.RetrieveLocalData(row.RowKeyInt, userContext);
                                return poster.Post(row.RowKeyInt, userContext);
                            });
                        }
                        else if (lessonTables.Contains(row.Table))
                        {
                            Post(row, () => LessonClientManager.PostDirtyRow(row, userContext));
                        }
                    }
                }
                finally
                {
                    isSyncing = false;
                }
            }
            FinishedSyncing?.Invoke(null, EventArgs.Empty);
        }

        static void Post(TableDirtyRow row, Func<bool> post)
        {
            bool posted = false;
            try
            {
                posted = post();
            }
            catch (Exception ex)
            {
                Log.WriteLine("Posting " + row.Table + " " + row.RowKey + " failed", ex, false);
            }
            if (posted)
            {
                SkillsbookRepository.DeletePostedDirtyRow(row);
            }
            else
            {
                row.FailedPostAttempts += 1;
                SkillsbookRepository.UpdateDirtyRow(row);
            }
            Log.WriteLine("{0} {1} {2}", posted ? "Posted" : "Could not post", row.Table, row.RowKey);
        }

        static CARDAppointment SignatureAppointment(int signatureID)
        {
            var signature = SkillsbookRepository.GetSignature(signatureID);
            return signature == null ? null : SkillsbookRepository.GetAppointment(signature.AppointmentID, signature.UserType);
        }

        /// <summary>
        /// Posts the appointment with its latest signatures; once posted, an appointment completed
        /// here is stored as Completed.
        /// </summary>
        static bool PostAppointment(CARDAppointment appointment, UserContext userContext)
        {
            var saved = ServiceProxy.SaveAppointment(userContext, ClientModelConverters.ToAppointment(appointment),
                ClientModelConverters.ToSignature(SkillsbookRepository.GetLastSignature(appointment.AppointmentID, appointment.UserType, SignatureType.Therapist)),
                ClientModelConverters.ToSignature(SkillsbookRepository.GetLastSignature(appointment.AppointmentID, appointment.UserType, SignatureType.ParentOrGuardian)));
            if (saved != null && appointment.State == CARDAppointmentState.CompletedUnposted)
            {
                appointment.State = CARDAppointmentState.Completed;
                SkillsbookRepository.SaveAppointment(appointment);
            }
            return saved != null;
        }

        /// <summary>
        /// The note keeps the service's NoteID once posted.
        /// </summary>
        static bool PostNote(CARDPatientNote note, UserContext userContext)
        {
            var saved = ServiceProxy.SaveNote(userContext, ClientModelConverters.ToNote(note));
            if (saved != null)
            {
                note.NoteID = saved.NoteID;
                SkillsbookRepository.SavePatientNote(note);
            }
            return saved != null;
        }

        static bool PostClinicNote(CARDClinicNote note, UserContext userContext)
        {
            var saved = ServiceProxy.SaveClinicNote(userContext, ClientModelConverters.ToClinicNote(note));
            if (saved != null)
            {
                note.NoteID = saved.NoteID;
                SkillsbookRepository.SaveClinicNote(note);
            }
            return saved != null;
        }
    }

    /// <summary>
    /// Posts the queued rows of one table: load reads what a row key stands for, post sends it.
    /// A row whose local data is gone has nothing left to post and counts as posted.
    /// </summary>
    class TablePoster<T> : IPostForSyncManager where T : class
    {
        readonly Func<int, T> load;
        readonly Func<T, UserContext, bool> post;
        T data;

        public TablePoster(RepositoryTable table, Func<int, T> load, Func<T, UserContext, bool> post)
        {
            SyncTable = table;
            this.load = load;
            this.post = post;
        }

        public RepositoryTable SyncTable { get; private set; }

        public bool SuppressAutomaticLogMessages
        {
            get { return false; }
        }

        public List<RepositoryTable> DependentTables
        {
            get { return new List<RepositoryTable>(); }
        }

        public void RetrieveLocalData(int key, UserContext userContext)
        {
            data = load(key);
        }

        public bool Post(int key, UserContext userContext)
        {
            return data == null || post(data, userContext);
        }
    }
}
