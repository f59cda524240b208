/*
 * Signs the therapist in from the login form. The tap handler reads the fields and device details
 * on the UI thread and disables the button while the call runs. It then either queues the
 * scheduled events and replaces itself with the home screen, or shows the failure status and
 * enables the button again.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CARD.Core.Model;
using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid
{
    /// <summary>
    /// The start: signs the therapist in, queues the app's scheduled events and opens the home
    /// screen; a failed sign-in shows its status.
    /// </summary>
    [Activity(Label = "SkillsLogBook", MainLauncher = true)]
    public class LoginAct : Activity
    {
        EditText usernameTextField;
        EditText passwordTextField;
        Button btnSignIn;
        TextView txtStatus;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.login);
            usernameTextField = FindViewById<EditText>(Resource.Id.usernameTextField);
            passwordTextField = FindViewById<EditText>(Resource.Id.passwordTextField);
            btnSignIn = FindViewById<Button>(Resource.Id.btnSignIn);
            txtStatus = FindViewById<TextView>(Resource.Id.txtStatus);
            btnSignIn.Click += BtnSignIn_Click;
        }

        async void BtnSignIn_Click(object sender, EventArgs e)
        {
            string username = usernameTextField.Text;
            string password = passwordTextField.Text;
            // Read before Task.Run, so the worker lambda only uses values already captured.
            string filesPath = FilesDir.AbsolutePath;
            string version = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            // Disabled for the length of the call, so a second tap cannot start another sign-in.
            btnSignIn.Enabled = false;
            txtStatus.Text = "Signing in...";
            // Stays Failed if Login throws, so an exception takes the failure branch below.
            CARDLoginStatus status = CARDLoginStatus.Failed;
            try
            {
                // The sign-in calls the service, so it runs off the UI thread.
                status = await Task.Run(() => LoginClientManager.Login(username, password, UserType.Employee, AppType.SkillsLogBook, filesPath, Build.Device, null, version));
            }
            catch (Exception ex)
            {
                Log.WriteLine("LoginAct Login", ex);
            }
            if (status == CARDLoginStatus.Successful)
            {
                // Called without await, so the home screen opens without waiting on the events.
                EventProcessor.EnqueueAllEventsAndRunAsync(LoginClientManager.TherapistID, LoginClientManager.UserType);
                txtStatus.Text = "";
                StartActivity(new Intent(this, typeof(HomeAct)));
                // Finish removes the login screen, so Back from the home screen does not return to
                // it.
                Finish();
            }
            else
            {
                // Shows the enum value's name, for example Failed when Login threw.
                txtStatus.Text = "Sign in failed: " + status;
                btnSignIn.Enabled = true;
            }
        }
    }
}
