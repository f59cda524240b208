
namespace CARD.Skillsbook.Core
{
    public class SettingsClientManager 
    {
        /// <summary>
        /// Settings are loaded lazily for the current LoginClientManager.TherapistID. Dispose
        /// clears them so the next access reloads them, for example for another therapist.
        /// </summary>
        private static CARDApplicationSetting applicationSettings;
        public static CARDApplicationSetting AppSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    GetApplicationSettings();
                }
                return applicationSettings;
            }
        }

        public static void Save()
        {
            SaveApplicationSettings(applicationSettings);
        }

        /// <summary>
        /// Saves the application setting. This needs to be called between reloads of the application with 
        /// latest settings. Only to be used locally, perhaps client to client comms in the future.
        /// </summary>
        /// <param name="setting">The setting.</param>
        public static void SaveApplicationSettings(CARDApplicationSetting setting)
        {
            SkillsbookRepository.SaveApplicationSetting(setting);
            // The cache is replaced only after the repository save returns. If the save throws,
            // the previous settings stay in memory.
            applicationSettings = setting;
        }

        /// <summary>
        /// Updates the offline application settings. The on;y cases that should call this is when the user logs in,
        /// new settings need to be loaded in, or on startup.
        /// </summary>
        public static void UpdateOfflineApplicationSettings()
        {
            // this will check if this employees settings are in the local db and if not gets default settings and saves to db
            GetApplicationSettings();
        }


        private static CARDApplicationSetting GetApplicationSettings()
        {

            // Replaces the cached settings on every call, including from
            // UpdateOfflineApplicationSettings.
            applicationSettings = SkillsbookRepository.GetApplicationSetting(LoginClientManager.TherapistID);
            return applicationSettings;

        }
        public static void Dispose()
        {
            applicationSettings = null;
        }
    }



}
