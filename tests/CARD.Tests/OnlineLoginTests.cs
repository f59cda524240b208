/*
 * Checks online sign-in through the service fixture. A successful login stores the therapist's
 * profile and sets the app settings from the permissions the service returns. Unknown users, wrong
 * passwords, repeated failures and a missing environment permission each give their own
 * CARDLoginStatus. The constructor only resets the fixture, so each test signs in itself.
 */
using System;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("CardService")]
    public class OnlineLoginTests
    {
        readonly CardServiceFixture service;

        public OnlineLoginTests(CardServiceFixture service)
        {
            this.service = service;
            service.Reset();
        }

        [Fact]
        public void Signing_in_online_loads_the_profile_and_sets_the_settings_from_the_permissions()
        {
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("alex.rivera", "rivera101"));

            Assert.Equal(101, LoginClientManager.TherapistID);
            // The profile is read from the local repository, so the login must have stored it
            // there.
            Assert.Equal("California", ProfileClientManager.GetEmployeeProfileFromRepository(101).StateName);
            var settings = SettingsClientManager.AppSettings;
            Assert.Equal(101, settings.TherapistID);
            Assert.True(settings.ShowDttWorksheet);
            Assert.True(settings.ShowBehaviors);
            Assert.True(settings.EnableBackgroundPosting);
            // Without a missed-signature permission on this therapist, the limit is expected to be
            // 50.
            Assert.Equal(50, settings.MaxNumberOfMissedSignatures);
            Assert.False(settings.CanChangeLoginUserType);
        }

        [Fact]
        public void The_missed_signature_limit_comes_from_the_users_own_permissions()
        {
            // Permissions is the fixture's own list, so the added permission changes the next
            // sign-in. It is removed in finally so later tests see the fixture as it was.
            var permissions = service.Service.Therapist(102).Permissions;
            permissions.Add((int)CARDTherapistPermission.MissedSignatureLimit5);
            try
            {
                Assert.Equal(CARDLoginStatus.Successful, service.SignIn("bea.chen", "chen102"));
                Assert.Equal(5, SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures);
            }
            finally
            {
                permissions.Remove((int)CARDTherapistPermission.MissedSignatureLimit5);
            }
            // Signing in again after the removal must recompute the setting rather than keep the 5
            // from the previous login.
            Assert.Equal(CARDLoginStatus.Successful, service.SignIn("bea.chen", "chen102"));
            Assert.NotEqual(5, SettingsClientManager.AppSettings.MaxNumberOfMissedSignatures);
        }

        [Fact]
        public void A_wrong_password_is_refused_and_repeated_failures_lock_the_user_out()
        {
            // Each of the MaxFailedAttempts wrong tries reports InvalidPassword, and the next
            // attempt with the right password is locked.
            for (int attempt = 0; attempt < CARDApplicationSetting.MaxFailedAttempts; attempt++)
            {
                Assert.Equal(CARDLoginStatus.InvalidPassword, service.SignIn("alex.rivera", "wrong"));
            }

            Assert.Equal(CARDLoginStatus.LockedForNMinutes, service.SignIn("alex.rivera", "rivera101"));
            Assert.False(LoginClientManager.IsLoggedIn);
        }

        [Fact]
        public void An_unknown_user_is_not_found()
        {
            Assert.Equal(CARDLoginStatus.UserNotFound, service.SignIn("nobody", "rivera101"));
        }

        [Fact]
        public void A_user_without_the_environment_permission_may_not_sign_in()
        {
            // The user exists but lacks the environment permission, and the failed attempt is
            // expected to leave no one logged in.
            Assert.Equal(CARDLoginStatus.MissingPermissionToLoginToEnvironment, service.SignIn("carl.ortiz", "ortiz103"));
            Assert.False(LoginClientManager.IsLoggedIn);
        }
    }
}
