/*
 * Signs a user in against the remote service, or against the locally stored login when offline or
 * when the service returns nothing. It then keeps the active session in static fields that every
 * other member reads. A successful online login stores the login row, news and note limits,
 * applies server permissions and preferences to the shared application settings, and loads the
 * profile. Failed attempts are counted in those settings to drive a timed lockout. When no session
 * is held in memory, the session accessors reload the most recent stored login. Re-login after a
 * crash and a few local database version checks reuse the same stored rows.
 */
using CARD.Core.Model;
using CARD.Core.Utilities;
using CARD.Skillsbook.ApiModel;
using CARD.Skillsbook.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public class LoginClientManager
    {
        /// <summary>
        /// The active session shared by every static member. It is set only on a successful online
        /// or local login, and cleared by Logout and Init. When it is null, the session properties
        /// try to reload it from the local database.
        /// </summary>
        private static CARDTherapistLogin login;
        /// <summary>
        /// Kept apart from login: the fallback reload can set login without changing this flag, so
        /// IsLoggedIn can be false while Token or TherapistID still return data.
        /// </summary>
        private static bool isLoggedIn;
        /// <summary>
        /// Set by Logout when a session was actually dropped, so CanReloginLastTherapist refuses to
        /// restore it. Only Login and Init clear it.
        /// </summary>
        private static bool justLoggedOut;
        /// <summary>
        /// Raised by LogoutAndTakeToLoginScreen after the session is dropped, with a null sender.
        /// </summary>
        public static EventHandler LoginTokenExpired;

        /// <summary>
        /// Tries the service first when online and not locked out, and otherwise checks the local
        /// repository. Either way it updates the failed-attempt counter and saves settings. The
        /// returned status is forced to Successful whenever the in-memory session ended up logged
        /// in.
        /// </summary>
        public static CARDLoginStatus Login(string authorizedUsername, string password, UserType userType, AppType apptype, string newFilePath, string deviceID, string substituteUsername = null, string version = "", bool passwordAlreadyHashed = false)
        {
            // Resetting the flag first means a failed or early-returning attempt never leaves the
            // previous session's state in place.
            isLoggedIn = false;
            CARDLoginStatus status = CARDLoginStatus.Failed;
            // Always false here, so LoginLocal never skips its password comparison on this path.
            bool supportUsersCanLogin = false;
            justLoggedOut = false;

            Log.TimerStart("login");

            // With a substitute, the substitute's name is used for the local lookup and the user
            // context, while authorizedUsername is the one sent to the service.
            string username = substituteUsername ?? authorizedUsername;
            // The stored and compared form of the password. A caller that already holds the stored
            // hash, as relogin does, passes passwordAlreadyHashed so it is not hashed twice.
            string hashedPassword = password;
            if (!passwordAlreadyHashed)
                hashedPassword = Cryptography.SHA1_HashAndPrefixWithEscapeChar(password);
            // The service receives this encrypted value, while the local repository stores and
            // compares the hash.
            string encryptedPassword = Cryptography.Encrypt(password.Trim());

            if (SyncManager.IsOnline)
            {
                if (substituteUsername == null)
                    Log.WriteLine("Logging in using {0} service as {1}", userType, authorizedUsername);
                else
                    Log.WriteLine("{0} logging in using {1} service as {2}", authorizedUsername, userType, substituteUsername);

                // While locked out, the service is not called at all. The resulting
                // LockedForNMinutes status is not in the counter switch below, so the attempt
                // count does not grow.
                if (!SettingsClientManager.AppSettings.IsLockedOut)
                {
                    LoginResponse response = ServiceProxy.Login(
                            authorizedUsername,                                       //username
                            encryptedPassword,                                //password
                            userType,                                         //usertype
                            apptype,                                       //AppType
                            substituteUsername,                               //substituteUsername
                            version,
                            supportUsersCanLogin        //if true, log user in with only email or id number
                            );

                    // A null response is treated as the service being unreachable, and the local
                    // repository decides the result instead.
                    if (response != null)
                    {
                        // Taken even when Success is not true, so a service rejection such as
                        // InvalidPassword still reaches the failed-attempt switch below.
                        status = response.Status.ToCARDLoginStatus();
                        if (response.Success == true) 
                        {
                            // Cleared as soon as the service accepts the credentials, before the
                            // environment check that may still reject the user.
                            SettingsClientManager.AppSettings.FailedAttempts = 0;
                            CARDTherapistLogin therapistLogin = ClientModelConverters.ToCARDTherapistLogin(                        //this conversion should load all of the login data
                                response.UserID,
                                authorizedUsername,
                                hashedPassword,
                                userType,
                                substituteUsername,
                                response.Token,
                                response.Permissions
                                );
                            ServiceType serviceType = SettingsClientManager.AppSettings.ServiceType;
                            // Only employees are checked against the configured service
                            // environment. This early return skips the counter handling, the final
                            // save and the timer end.
                            if (userType == UserType.Employee && !therapistLogin.CanLoginEnvironment(serviceType))
                            {
                                status = CARDLoginStatus.MissingPermissionToLoginToEnvironment;
                                return status;
                            }

                            // The session must be stored before SetupPermissions and the
                            // TherapistID lookup below, because both read the login field.
                            isLoggedIn = true;
                            therapistLogin.IsLoggedIn = isLoggedIn;
                            login = therapistLogin;
                            SkillsbookRepository.UpdateLogin(login);

                            List<CARDNews> newsList = response.News.ToCARDNewsList();
                            SkillsbookRepository.UpdateNews(newsList);
                            if (newsList.Count > 0)
                            {
                                Log.WriteLine("Retreived {0} news from service", newsList.Count);
                            }
                            // Uses the effective username, so with a substitute the queries run as
                            // the substitute.
                            ProfileClientManager.ProcessAndPostQueriesAsync(response.Queries, response.GetUserContext(username));

                            SetupPermissions(userType);
                            SetupPreferences(userType, response.Preference);
                            SettingsClientManager.AppSettings.TherapistID = response.UserID;
                            SettingsClientManager.AppSettings.UserType = userType;
                            SettingsClientManager.Save();

                            // The per-field note character limits come from the login response and
                            // replace whatever the repository held before.
                            List<CARDNotesCharacterLimit> notesCharacterLimitList = response.appSettings.ToCARDNotesCharacterLimitList();
                            SkillsbookRepository.UpdateNotesCharacterLimit(notesCharacterLimitList);

                            // TherapistID reads the login stored just above, so this loads the
                            // profile for the user who has just signed in.
                            CARDTherapistProfile profile = ProfileClientManager.GetProfile(TherapistID, true);

                            // Without a profile the session is torn down again. Logout clears
                            // isLoggedIn, so the caller sees CouldNotLoadProfile and not
                            // Successful.
                            if (profile == null)
                            {
                                Log.WriteLine("Could not get profile when logging in.");
                                Log.WriteLine("Logout: LoginClientManager_Login");
                                Logout();
                                return CARDLoginStatus.CouldNotLoadProfile;
                            }
                            Log.WriteLine("Version " + version);
                        }
                    }
                    else
                    {
                        Log.WriteLine("SERVICE FAILED - Logging in using local repository");
                        // The service status is never set on this branch, so the local result
                        // alone drives the counter switch below.
                        status = LoginLocal(username, userType, hashedPassword, authorizedUsername, supportUsersCanLogin);
                        SettingsClientManager.UpdateOfflineApplicationSettings();
                    }
                }
                else
                {
                    status = CARDLoginStatus.LockedForNMinutes;
                }
            }
            else
            {
                // offline
                Log.WriteLine("OFFLINE - Logging in using local repository");
                // Same local check as a null service response. UpdateOfflineApplicationSettings
                // then runs whatever the outcome.
                status = LoginLocal(username, userType, hashedPassword, authorizedUsername, supportUsersCanLogin);

                SettingsClientManager.UpdateOfflineApplicationSettings();
            }

            // Only credential failures count toward lockout, and only Successful clears the count.
            // LockedForNMinutes, environment and profile failures leave the counter as it was.
            switch (status)
            {
                case CARDLoginStatus.InvalidPassword:
                case CARDLoginStatus.UserNotFound:
                case CARDLoginStatus.SubstituteUserNotFound:
                case CARDLoginStatus.Locked:
                    // IsLockedOut is read before and after the increment, so the expiry below is
                    // stamped only on the attempt that flips it. Later failures while already
                    // locked out keep the original expiry.
                    bool transitionedToLockedOut = SettingsClientManager.AppSettings.IsLockedOut;

                    SettingsClientManager.AppSettings.FailedAttempts += 1;

                    // reset datetimeutc when transitiioning to lockedout
                    if (!transitionedToLockedOut && SettingsClientManager.AppSettings.IsLockedOut)
                    {
                        SettingsClientManager.AppSettings.LockoutExpirationUTC = DateTime.UtcNow.AddMinutes(10);
                    }
                    break;
                case CARDLoginStatus.Successful:
                    SettingsClientManager.AppSettings.FailedAttempts = 0;

                    SettingsClientManager.AppSettings.LockoutExpirationUTC = null;
                    break;
            }
            SettingsClientManager.Save();

            // A successful login pass through LoginLocal or the online branch ends logged in, so
            // this returns Successful even if the service status mapped to something else.
            status = IsLoggedIn ? CARDLoginStatus.Successful : status;

            Log.TimerEnd("login");

            return status;
        }

        /// <summary>
        /// Looks up the stored login for the effective username and compares its stored hash. A
        /// lockout wins even when the password matches. On success it becomes the active session
        /// and is persisted with IsLoggedIn set.
        /// </summary>
        private static CARDLoginStatus LoginLocal(string username, UserType userType, string hashedPassword, string authorizedUsername, bool skipPasswordCheck)
        {
            // Starts as Successful so that, when skipPasswordCheck is true, finding the row is
            // enough to log in.
            CARDLoginStatus status = CARDLoginStatus.Successful;
            isLoggedIn = false;
            CARDTherapistLogin therapistLogin = SkillsbookRepository.GetTherapistLogin(username, userType);

            if (therapistLogin == null)
                return CARDLoginStatus.UserNotFound;
            // Applies only when a substitute is in use, that is when the two names differ. For
            // example, authorized "a" with substitute "s" whose stored row says AuthorizedUsername
            // "b" gives SubstituteUserNotFound.
            if (authorizedUsername != null && authorizedUsername != username && therapistLogin.AuthorizedUsername != authorizedUsername)
                return CARDLoginStatus.SubstituteUserNotFound;

            if (!skipPasswordCheck)
            {
                if (therapistLogin.Password != hashedPassword)
                {
                    if (SettingsClientManager.AppSettings.IsLockedOut)
                    {
                        status = CARDLoginStatus.LockedForNMinutes;
                    }
                    else
                    {
                        status = CARDLoginStatus.InvalidPassword;
                    }
                }
                else
                {
                    if (SettingsClientManager.AppSettings.IsLockedOut)
                    {
                        status = CARDLoginStatus.LockedForNMinutes;
                    }
                    else
                    {
                        status = CARDLoginStatus.Successful;
                    }
                }

                SettingsClientManager.Save();
            }

            isLoggedIn = status == CARDLoginStatus.Successful;
            // Written on the local object even on failure, but persisted below only on success.
            therapistLogin.IsLoggedIn = isLoggedIn;

            if (isLoggedIn)
            {
                login = therapistLogin;
                SkillsbookRepository.UpdateLogin(login);
            }

            return status;
        }
        /// <summary>
        /// Copies the session's feature flags into the shared application settings. It needs login
        /// to be set first.
        /// </summary>
        private static void SetupPermissions(UserType userType)
        {
            if (userType == UserType.Employee)
            {
                // In production the server flags replace the local settings outright. Outside
                // production each flag is ORed with its current value, so a flag can be turned on
                // by the server but never turned off by it.
                if (SettingsClientManager.AppSettings.IsProduction)
                {
                    SettingsClientManager.AppSettings.ShowDttWorksheet = login.EnableDTTWorksheet;
                    SettingsClientManager.AppSettings.ShowNetSdWorksheet = login.EnableNetSdWorksheet;
                    SettingsClientManager.AppSettings.ShowNetExemplarWorksheet = login.EnableNetExemplarWorksheet;
                    SettingsClientManager.AppSettings.ShowTadWorksheet = login.EnableTadWorksheet;
                    SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet = login.EnableExemplarGeneralizationWorksheet;
                    SettingsClientManager.AppSettings.ShowBehaviors = login.EnableBehaviors;
                    SettingsClientManager.AppSettings.ShowBehaviorConfirm = login.EnableBehaviorConfirm;
                    SettingsClientManager.AppSettings.ShowMands = true;
                    SettingsClientManager.AppSettings.ShowTacts = false;

                    // All three sticky-set settings take their value from EnableStickyDttSets.
                    SettingsClientManager.AppSettings.PauseAndResumeDttSets = login.EnablePauseAndResumeDttSets;
                    SettingsClientManager.AppSettings.StickyDttSets = login.EnableStickyDttSets;
                    SettingsClientManager.AppSettings.StickyNetExemplarSets = login.EnableStickyDttSets;
                    SettingsClientManager.AppSettings.StickyNetSDSets = login.EnableStickyDttSets;

                    SettingsClientManager.AppSettings.UseMessageBarAlternate = login.UseMessageBarAlternative;

                    SettingsClientManager.AppSettings.EnableExemplarAndSdValidation = login.EnableExemplarAndSdValidation;
                    SettingsClientManager.AppSettings.EnableTrialCreationRestriction = login.EnableTrialCreationRestriction;
                    SettingsClientManager.AppSettings.EnableExemplarCreationRestriction = login.EnableExemplarCreationRestriction;

                    SettingsClientManager.AppSettings.ShowSessionNote = false;
                }
                else
                {
                    SettingsClientManager.AppSettings.ShowDttWorksheet = login.EnableDTTWorksheet || SettingsClientManager.AppSettings.ShowDttWorksheet;
                    SettingsClientManager.AppSettings.ShowNetSdWorksheet = login.EnableNetSdWorksheet || SettingsClientManager.AppSettings.ShowNetSdWorksheet;
                    SettingsClientManager.AppSettings.ShowNetExemplarWorksheet = login.EnableNetExemplarWorksheet || SettingsClientManager.AppSettings.ShowNetExemplarWorksheet;
                    SettingsClientManager.AppSettings.ShowTadWorksheet = login.EnableTadWorksheet || SettingsClientManager.AppSettings.ShowTadWorksheet;
                    SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet = login.EnableExemplarGeneralizationWorksheet || SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet;
                    SettingsClientManager.AppSettings.ShowBehaviors = login.EnableBehaviors || SettingsClientManager.AppSettings.ShowBehaviors;
                    SettingsClientManager.AppSettings.ShowBehaviorConfirm = login.EnableBehaviorConfirm || SettingsClientManager.AppSettings.ShowBehaviorConfirm;

                    SettingsClientManager.AppSettings.ShowMands = true;
                    SettingsClientManager.AppSettings.ShowTacts = false;
                    SettingsClientManager.AppSettings.PauseAndResumeDttSets = login.EnablePauseAndResumeDttSets || SettingsClientManager.AppSettings.PauseAndResumeDttSets;
                    SettingsClientManager.AppSettings.StickyDttSets = login.EnableStickyDttSets || SettingsClientManager.AppSettings.StickyDttSets;
                    SettingsClientManager.AppSettings.StickyNetExemplarSets = login.EnableStickyDttSets || SettingsClientManager.AppSettings.StickyDttSets;
                    SettingsClientManager.AppSettings.StickyNetSDSets = login.EnableStickyDttSets || SettingsClientManager.AppSettings.StickyDttSets;

                    SettingsClientManager.AppSettings.UseMessageBarAlternate = login.UseMessageBarAlternative || SettingsClientManager.AppSettings.UseMessageBarAlternate;

                    SettingsClientManager.AppSettings.EnableExemplarAndSdValidation = login.EnableExemplarAndSdValidation || SettingsClientManager.AppSettings.EnableExemplarAndSdValidation;
                    SettingsClientManager.AppSettings.EnableTrialCreationRestriction = login.EnableTrialCreationRestriction || SettingsClientManager.AppSettings.EnableTrialCreationRestriction;
                    SettingsClientManager.AppSettings.EnableExemplarCreationRestriction = login.EnableExemplarCreationRestriction || SettingsClientManager.AppSettings.EnableExemplarCreationRestriction;

                    SettingsClientManager.AppSettings.ShowSessionNote = false;
                }

                Log.WriteLine("Setting ShowBehaviorConfirm: {0}", SettingsClientManager.AppSettings.ShowBehaviorConfirm);

                SettingsClientManager.AppSettings.CanChangeLoginUserType = login.CanChangeLoginUserType;

                // The limit is rebuilt from scratch on each login, so a permission removed on the
                // server stops applying.
                bool verboseLoginLogging = login.Permissions.Contains(CARDTherapistPermission.EnableVerboseLoginLogging);
                SettingsClientManager.AppSettings.VerboseLoginLogging = verboseLoginLogging;

                // Zero (unset) unless one of the user's own permissions sets the limit.
                SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures = 0;
                // The limit is read from the permission's name. For example, a permission named
                // MissedSignatureLimit10 gives "10" after Replace, so the limit becomes 10 and the
                // loop stops at the first parsable one.
                foreach (var permission in login.Permissions)
                {
                    string name = permission.ToString();
                    if (name.Contains("MissedSignatureLimit"))
                    {
                        int limit = 50; // default to extreme value
                        // A failed TryParse sets limit to zero, so a matching name without a
                        // numeric suffix stores zero and the search goes on to later permissions.
                        if (int.TryParse(name.Replace("MissedSignatureLimit", string.Empty), out limit))
                        {
                            SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures = limit;
                            break;
                        }
                        else
                        {
                            SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures = limit;
                        }
                    }
                }
            }
            else
            {
                SettingsClientManager.AppSettings.ShowDttWorksheet = SettingsClientManager.AppSettings.ShowDttWorksheet;
                SettingsClientManager.AppSettings.ShowNetSdWorksheet = SettingsClientManager.AppSettings.ShowNetSdWorksheet;
                SettingsClientManager.AppSettings.ShowTadWorksheet = SettingsClientManager.AppSettings.ShowTadWorksheet;
                SettingsClientManager.AppSettings.ShowBehaviors = SettingsClientManager.AppSettings.ShowBehaviors;
                SettingsClientManager.AppSettings.ShowBehaviorConfirm = SettingsClientManager.AppSettings.ShowBehaviorConfirm;
                // For non-employees, the NetExemplar worksheet and the message bar follow the
                // server flags directly, while the other display flags keep their current local
                // values.
                SettingsClientManager.AppSettings.ShowNetExemplarWorksheet = login.EnableNetExemplarWorksheet;
                SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet = SettingsClientManager.AppSettings.ShowExemplarGeneralizationWorksheet;

                SettingsClientManager.AppSettings.ShowMands = true;
                SettingsClientManager.AppSettings.ShowTacts = false;

                SettingsClientManager.AppSettings.UseMessageBarAlternate = login.UseMessageBarAlternative;

                SettingsClientManager.AppSettings.PauseAndResumeDttSets = SettingsClientManager.AppSettings.PauseAndResumeDttSets;
                SettingsClientManager.AppSettings.StickyDttSets = SettingsClientManager.AppSettings.StickyDttSets;
                SettingsClientManager.AppSettings.StickyNetExemplarSets = SettingsClientManager.AppSettings.StickyDttSets;
                SettingsClientManager.AppSettings.StickyNetSDSets = SettingsClientManager.AppSettings.StickyDttSets;

                // The validation and restriction flags are ORed for non-employees as well, so they
                // can only be switched on from here.
                SettingsClientManager.AppSettings.EnableExemplarAndSdValidation = login.EnableExemplarAndSdValidation || SettingsClientManager.AppSettings.EnableExemplarAndSdValidation;
                SettingsClientManager.AppSettings.EnableTrialCreationRestriction = login.EnableTrialCreationRestriction || SettingsClientManager.AppSettings.EnableTrialCreationRestriction;
                SettingsClientManager.AppSettings.EnableExemplarCreationRestriction = login.EnableExemplarCreationRestriction || SettingsClientManager.AppSettings.EnableExemplarCreationRestriction;

                SettingsClientManager.AppSettings.ShowSessionNote = true;
            }

            // These three apply to every user type and environment and always overwrite the
            // previous values.
            SettingsClientManager.AppSettings.EnableBackgroundPosting = login.EnableBackgroundPosting;
            SettingsClientManager.AppSettings.EnableBackgroundLogging = login.EnableBackgroundLogging;
            SettingsClientManager.AppSettings.EnableXamarinInsights = login.EnableXamarinInsights;
        }

        /// <summary>
        /// Writes defaults chosen by user type into the shared settings, then overrides them from
        /// the server preference when one is sent. Nothing is saved here; Login saves afterwards.
        /// </summary>
        private static void SetupPreferences(UserType userType, Preference preference)
        {
            CARDApplicationSetting config = SettingsClientManager.AppSettings;

            //Set default preference values to reset preference values when rgt -> npa login happens
            bool isRgtUser = userType == UserType.Employee;

            // Every field gets a default first, so values left by a previous user of another type
            // cannot carry over. For example, an employee with no preference gets
            // ShowCreateAppointment false, both signature screens shown, and a 5 minute grace
            // period.
            config.ShowCreateAppointment = !isRgtUser;
            config.ShowSignatureScreen = isRgtUser;
            config.ShowMissedSignatureScreen = isRgtUser;
            config.ParentSignatureRequired = false;

            config.ReasonRequiredWhenTherapistNotOnTime = false;
            config.TherapistNotOnTimeGraceMinutes = 5;

            config.ParentCaption = @"Authorized Representative :";
            config.ShowCaregiversNames = false;
            config.ShowTherapistBreakTermsAgreeDisagree = isRgtUser;
            config.ShowTherapistSignatureLegalTermsDetails = isRgtUser;
            config.TherapistSignatureLegalTerms = isRgtUser ? "By tapping I agree below, I verify that the actual hours above are an accurate reflection of the hours I worked for this appointment.  I further verify that I am aware of Brightway’s overtime policy and that any overtime hours I worked were authorized by my supervisor.  I am aware of the meal and rest period laws in my state and I verify that I have abided by those laws for this day  For a complete list of the overtime and meal/break laws for your state, tap here." : @"By signing below, I verify that the actual hours above are an accurate reflection of the hours I worked for this appointment.";
            config.ParentSignatureLegalTerms = @"I am authorized to sign and verify that the services provided to the client listed on this form were provided on the dates and times are true, correct, and complete.";


            //If preference is NOT NULL (that is, it's NPA user) , apply terms sent from preference
            if (preference != null)
            {
                config.ShowCreateAppointment = false;
                config.ShowSignatureScreen = true;
                config.ShowMissedSignatureScreen = true;
                config.ParentSignatureRequired = preference.ParentSignatureRequired;

                config.ReasonRequiredWhenTherapistNotOnTime = preference.ReasonRequiredWhenTherapistNotOnTime;
                config.TherapistNotOnTimeGraceMinutes = preference.TherapistNotOnTimeGraceMinutes;

                config.ParentCaption = @"Caregiver";
                config.ShowCaregiversNames = true;
                // A null term from the server keeps the default text chosen just above.
                config.TherapistSignatureLegalTerms = (preference.TherapistSignatureTerms != null) ? preference.TherapistSignatureTerms : config.TherapistSignatureLegalTerms;
                config.ParentSignatureLegalTerms = (preference.ParentSignatureTerms != null) ? preference.ParentSignatureTerms : config.ParentSignatureLegalTerms;

                config.IsNPAUser = true;
            }
            else {
                config.IsNPAUser = false;
            }
        }

        /// <summary>
        /// Runs Login on a thread-pool task. Note that the parameter order differs from Login's:
        /// path is forwarded as newFilePath, and deviceID as deviceID.
        /// </summary>
        public static Task<CARDLoginStatus> LoginAsync(string authorizedUsername, string password, UserType userType, AppType apptype, string deviceID, string path, string substituteUsername = null, string version = "", bool passwordAlreadyHashed = false)
        {
            return Task.Factory.StartNew(() =>
            {
                return Login(authorizedUsername, password, userType, apptype, path, deviceID, substituteUsername, version, passwordAlreadyHashed);
            });
        }

        /// <summary>
        /// Attempt to retrieve login from local db.
        /// Used by Outbox Admin for username validation.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public static CARDTherapistLogin GetTherapistLogin(string username, UserType userType)
        {
            return SkillsbookRepository.GetTherapistLogin(username, userType);
        }

        /// <summary>
        /// True only when the most recent stored login is still marked logged in, belongs to the
        /// currently configured service type, and is younger than the session timeout. For example,
        /// with a 30 minute timeout, a login 20 minutes old qualifies.
        /// </summary>
        public static bool CanReloginLastTherapist()
        {
            // Refuses both after an explicit logout in this process and while a login is flagged
            // as in progress.
            if (justLoggedOut || SettingsClientManager.AppSettings.LoggingIn) // this shouldnt happen
                return false;

            CARDTherapistLogin last = SkillsbookRepository.GetMostRecentTherapistLogin();

            if (last != null && SettingsClientManager.AppSettings.ServiceType == last.LastLoginServiceType && last.IsLoggedIn)
            {
                if ((DateTime.UtcNow - last.LastLoginUtc).TotalMinutes < SettingsClientManager.AppSettings.SessionTimeoutMinutes)
                {
                    return true;
                }
            }

            return false;
        }

        public static Task<bool> ReloginLastTherapistAsync(string version, AppType apptype)
        {
            return Task.Factory.StartNew(() =>
            {
                return ReloginLastTherapist(version, apptype);
            });
        }


        /// <summary>
        /// Will relog in last therapist if the most recent login
        /// has not yet passed the session timeout
        /// </summary>
        /// <returns></returns>
        public static bool ReloginLastTherapist(string version, AppType apptype)
        {
            // The flag is saved before the login attempt, so CanReloginLastTherapist returns false
            // while this runs or after it is interrupted.
            SettingsClientManager.AppSettings.LoggingIn = true;
            SettingsClientManager.SaveApplicationSettings(SettingsClientManager.AppSettings); // save loggingin flag

            CARDTherapistLogin last = SkillsbookRepository.GetMostRecentTherapistLogin();

            // The timeout is checked again here, so calling this without CanReloginLastTherapist
            // still will not restore a stale session.
            if ((DateTime.UtcNow - last.LastLoginUtc).TotalMinutes < SettingsClientManager.AppSettings.SessionTimeoutMinutes)
            {
                Log.WriteLine("ReLogging in due to crash...");

                // Maps the stored row back onto Login's arguments. A row with AuthorizedUsername
                // "a" and Username "s" becomes Login("a", substitute "s"), and a plain row with
                // Username "s" becomes Login("s", no substitute).
                string authorizedUsername = null;
                if (last.AuthorizedUsername != null)
                    authorizedUsername = last.Username;

                string username = last.AuthorizedUsername ?? last.Username;

                // The stored password is already the hash, so passwordAlreadyHashed is true.
                Login(username, last.Password, last.UserType, apptype, "", "", authorizedUsername, version, true);
            }

            // The outcome is read from the session flag, not from the status Login returned.
            return IsLoggedIn;
        }

        public static void SetDatabaseVersionIfNull(string version)
        {
            // Stamps the given version only the first time. An existing version is never
            // overwritten.
            CARDDatabase db = SkillsbookRepository.GetDatabase();

            if (db.Version == null)
            {
                db.Version = version;
                SkillsbookRepository.SaveDatabase(db);
            }
        }
        public static string GetDatabaseVersion()
        {
            CARDDatabase db = SkillsbookRepository.GetDatabase();
            return db.Version;
        }

        /// <summary>
        /// Returns true if it's a fresh install and sqlite db is not present
        /// </summary>
        /// <param name="applicationVersion"></param>
        /// <returns></returns>
        public static bool RequireNewDatabase(string applicationVersion)
        {
            // Both conditions are needed: the reset application version and a database that
            // carries no version yet.
            bool isVersionReset = applicationVersion == "v0.0.0.0"; 
            string dbVersion = GetDatabaseVersion();
            bool isDbMissing = dbVersion == null;

            Log.WriteLine("Db version: " + dbVersion);

            return isVersionReset && isDbMissing;
        }

        /// <summary>
        /// As a side effect, a database with no version is stamped with applicationVersion first,
        /// so the first call on such a database returns true.
        /// </summary>
        private static bool IsDatabaseCurrent(string applicationVersion)
        {
            CARDDatabase db = SkillsbookRepository.GetDatabase();

            if (db.Version == null)
            {
                db.Version = applicationVersion;
                SkillsbookRepository.SaveDatabase(db);
            }

            return db.Version == applicationVersion;
        }

        public static void RecreateDatabase()
        {
            SkillsbookRepository.RecreateDatabase();
            Log.WriteLine("Recreated sqlite database");
        }

        /// <summary>
        /// Clears all session state without touching the repository. Unlike Logout, it does not
        /// mark the stored login as logged out.
        /// </summary>
        public static void Init()
        {
            login = null;
            justLoggedOut = false;
            isLoggedIn = false;
        }

        public static void LogoutAndTakeToLoginScreen()
        {
            Log.WriteLine("Logout: LoginClientManager_LogoutAndTakeToLoginScreen");
            Logout();
            LoginTokenExpired.Invoke(null, EventArgs.Empty);
        }

        #region Static properties
        /// <summary>
        /// Reports the flag only. Unlike the properties below, it never reloads a login from the
        /// database.
        /// </summary>
        public static bool IsLoggedIn
        {
            get { return isLoggedIn; }
        }
        /// <summary>
        /// True even when login was only reloaded by the fallback, or for a login that did not end
        /// logged in.
        /// </summary>
        public static bool HasLoggedIn
        {
            get { return login != null; }
        }
        /// <summary>
        /// Returns 0, and does not throw, when neither memory nor the local database holds a login.
        /// </summary>
        public static int TherapistID
        {
            get
            {
                if (login == null)
                {
                    fallback_setLoginObjectAsMostRecentLoginFromLocalDB();

                    // if login is still null after calling fallback method,
                    // -> user hasn't logged in or local database crashed
                    if (login == null)
                    {
                        return 0;
                    }
                }
                return login.TherapistID;
            }
        }

        /// <summary>
        /// The stored row is marked logged out and justLoggedOut is set only when a session was
        /// held, so calling this twice is harmless.
        /// </summary>
        public static void Logout()
        {
            isLoggedIn = false;

            if (login != null)
            {
                login.IsLoggedIn = isLoggedIn;
                SkillsbookRepository.UpdateLogin(login);

                // The static service Url is cleared together with the session.
                CARDApplicationSetting.Url = null;
                login = null;
                justLoggedOut = true;
            }

            Log.WriteLine("Logging out...");
        }

        /// <summary>
        /// Unlike TherapistID, this throws ApplicationException when no login can be found, even
        /// after the database fallback.
        /// </summary>
        public static string Token
        {
            get
            {
                if (login == null)
                {
                    fallback_setLoginObjectAsMostRecentLoginFromLocalDB();

                    if (login == null)
                    {
                        Log.WriteLine("App crash: While tried to access Token from login object, user has not logged in. And no records of last login.");
                        throw new ApplicationException("User has not logged in. And no records of last login.");
                    }
                }
                return login.Token;
            }
        }

        public static UserType UserType
        {
            get
            {
                if (login == null)
                {
                    fallback_setLoginObjectAsMostRecentLoginFromLocalDB();

                    if (login == null)
                    {
                        Log.WriteLine("App crash: While tried to access UserType from login object, user has not logged in. And no records of last login.");
                        throw new ApplicationException("User has not logged in. And no records of last login.");
                    }
                }
                return login.UserType;
            }
        }

        /// <summary>
        /// Goes through UserType, so it reloads or throws just as that property does.
        /// </summary>
        public static bool IsEmployee
        {
            get
            {
                return UserType == UserType.Employee;
            }
        }

        /// <summary>
        /// A session counts as a substitute login whenever its row records an AuthorizedUsername.
        /// </summary>
        public static bool IsUserSubstitute
        {
            get
            {
                if (login == null)
                {
                    fallback_setLoginObjectAsMostRecentLoginFromLocalDB();

                    if (login == null)
                    {
                        Log.WriteLine("App crash: While tried to access IsUserSubstitute from login object, user has not logged in. And no records of last login.");
                        throw new ApplicationException("User has not logged in. And no records of last login.");
                    }
                }
                return login.AuthorizedUsername != null;
            }
        }

        /// <summary>
        /// Time of the last login (UTC), or null when no user is logged in.
        /// </summary>
        public static DateTime? LastLoginDate
        {
            // Does not use the database fallback, so this stays null until a login is held in
            // memory.
            get
            {
                if (login == null) return null;
                else return login.LastLoginUtc;
            }
        }

        public static UserContext UserContext
        {
            get
            {
                // Token is evaluated first and reloads login or throws, so the login fields read
                // after it cannot be null.
                return new UserContext
                {
                    Token = Token,
                    Username = login.Username,
                    UserType = login.UserType
                };
            }
        }
        #endregion

        /// <summary>
        /// In case the login object is null, loads the most recent login
        /// from the local database.
        /// </summary>
        private static CARDTherapistLogin fallback_setLoginObjectAsMostRecentLoginFromLocalDB()
        {
            // Loads the latest stored login whatever its IsLoggedIn value, and leaves the
            // isLoggedIn flag unchanged.
            Log.WriteLine("Login object is null. As fallback, fetching GetMostRecentTherapistLogin from local DB.");

            login = SkillsbookRepository.GetMostRecentTherapistLogin();
            return login;
        }

        /// <summary>
        /// Sends the password exactly as given, without the hashing or encryption that Login
        /// applies, and with a 15 second timeout by default.
        /// </summary>
        public static DatabaseUserStatus GetUserStatus(string authorizedUsername, string password, int timeoutSeconds = 15)
        {
            return ServiceProxy.UserStatus(authorizedUsername, password, timeoutSeconds);
        }
    }

}
