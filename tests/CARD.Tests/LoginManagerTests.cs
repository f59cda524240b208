/*
 * Checks LoginClientManager's crash relogin, token expiry and database version rules against the
 * local store, which each test resets and gives a stored login. Relogin passes an empty string and
 * the SkillsLogBook app type to ReloginLastTherapist. The tests then age the last login or change
 * the stored version and check the outcome.
 */
using System;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class LoginManagerTests
    {
        public LoginManagerTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
        }

        static bool Relogin()
        {
            return LoginClientManager.ReloginLastTherapist("", AppType.SkillsLogBook);
        }

        [Fact]
        public void After_a_crash_the_last_therapist_is_signed_in_again_only_within_the_session_timeout()
        {
            Store.SignIn("secret");
            LoginClientManager.Init();

            // A login made moments ago is inside the session timeout, so stored therapist 7 is
            // signed in again.
            Assert.True(Relogin());
            Assert.Equal(7, LoginClientManager.TherapistID);

            LoginClientManager.Init();
            var last = SkillsbookRepository.GetMostRecentTherapistLogin();
            // Setting the last login exactly SessionTimeoutMinutes ago puts it on the limit.
            // Relogin is then expected to fail, so the boundary itself counts as expired.
            last.LastLoginUtc = DateTime.UtcNow.AddMinutes(-SettingsClientManager.AppSettings.SessionTimeoutMinutes);
            SkillsbookRepository.UpdateLogin(last);
            Assert.False(Relogin());
        }

        [Fact]
        public void An_expired_token_signs_out_and_raises_LoginTokenExpired()
        {
            Store.SignIn("secret");
            bool raised = false;
            // LoginTokenExpired is static, so the handler is removed in finally to keep it from
            // firing into later tests.
            EventHandler onExpired = (sender, e) => raised = true;
            LoginClientManager.LoginTokenExpired += onExpired;
            try
            {
                LoginClientManager.LogoutAndTakeToLoginScreen();
            }
            finally
            {
                LoginClientManager.LoginTokenExpired -= onExpired;
            }

            Assert.True(raised);
            Assert.False(LoginClientManager.IsLoggedIn);
            Assert.False(LoginClientManager.HasLoggedIn);
        }

        [Fact]
        public void The_database_version_is_set_once_and_only_a_reset_app_on_a_new_database_needs_a_new_one()
        {
            Assert.True(LoginClientManager.RequireNewDatabase("v0.0.0.0"));
            Assert.False(LoginClientManager.RequireNewDatabase("v1.2.0.0"));

            LoginClientManager.SetDatabaseVersionIfNull("v1.2.0.0");
            LoginClientManager.SetDatabaseVersionIfNull("v1.3.0.0");
            Assert.Equal("v1.2.0.0", LoginClientManager.GetDatabaseVersion());
            Assert.False(LoginClientManager.RequireNewDatabase("v0.0.0.0"));

            // RecreateDatabase leaves no version stored, so GetDatabaseVersion returns null.
            LoginClientManager.RecreateDatabase();
            Assert.Null(LoginClientManager.GetDatabaseVersion());
        }
    }
}
