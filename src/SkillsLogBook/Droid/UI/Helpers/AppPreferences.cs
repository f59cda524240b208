/*
 * Wraps one private shared-preferences file, named after the package, behind a single process-wide
 * instance; each setter commits its change at once.
 */
using Android.Content;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// The app's key/value settings, kept in its shared preferences.
    /// </summary>
    public class AppPreferences
    {
        /// <summary>
        /// Created by the first getInstance call; contexts passed in later are ignored.
        /// </summary>
        static AppPreferences instance;
        readonly ISharedPreferences preferences;

        AppPreferences(Context context)
        {
            // The application context is used so that the instance does not keep the first
            // caller's activity alive.
            preferences = context.ApplicationContext.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }

        public static AppPreferences getInstance(Context context)
        {
            return instance ?? (instance = new AppPreferences(context));
        }

        public void setStringValue(string key, string value)
        {
            // Commit writes to storage before returning, and the same holds for the other setters.
            preferences.Edit().PutString(key, value).Commit();
        }

        public void setIntValue(string key, int value)
        {
            preferences.Edit().PutInt(key, value).Commit();
        }

        public void setBoleanValue(string key, bool value)
        {
            preferences.Edit().PutBoolean(key, value).Commit();
        }

        public string getStringValue(string key, string defaultValue)
        {
            return preferences.GetString(key, defaultValue);
        }

        public int getIngValue(string key, int defaultValue)
        {
            return preferences.GetInt(key, defaultValue);
        }

        public bool getBoleanValue(string key, bool defaultValue)
        {
            return preferences.GetBoolean(key, defaultValue);
        }
    }
}
