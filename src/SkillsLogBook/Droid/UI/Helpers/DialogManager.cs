using System;
using Android.App;
using Android.Content;

namespace SkillsLogBook.Droid.UI.Helpers
{
    /// <summary>
    /// Shows the app's message dialogs.
    /// </summary>
    public class DialogManager
    {
        static readonly DialogManager instance = new DialogManager();

        public static DialogManager getInstance()
        {
            return instance;
        }

        /// <summary>
        /// A message with one OK button, which closes it and then runs onOk.
        /// </summary>
        public void positiveButtonDialog(Context context, string title, string message, bool cancelable, Action onOk = null)
        {
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(cancelable)
                .SetPositiveButton("OK", (sender, e) => onOk?.Invoke())
                .Show();
        }
    }
}
