/*
 * Checks signing in against the login stored on the device, without the service. The constructor
 * resets the store and stores one login. The right password then signs therapist 7 in, a wrong one
 * fails, and MaxFailedAttempts wrong tries lock the account even for the right password.
 */
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class OfflineLoginTests
    {
        public OfflineLoginTests()
        {
            Store.Reset();
            Store.StoreLogin("secret");
        }

        [Fact]
        public void A_stored_therapist_signs_in_offline()
        {
            Assert.Equal(CARDLoginStatus.Successful, Store.SignIn("secret"));
            Assert.Equal(7, LoginClientManager.TherapistID);
        }

        [Fact]
        public void A_wrong_password_fails_offline()
        {
            Assert.Equal(CARDLoginStatus.InvalidPassword, Store.SignIn("guess"));
            Assert.False(LoginClientManager.IsLoggedIn);
        }

        [Fact]
        public void Repeated_failures_lock_the_therapist_out()
        {
            // Exactly MaxFailedAttempts failures are made, and the next attempt is expected to
            // report LockedForNMinutes even though its password is right.
            for (int i = 0; i < CARDApplicationSetting.MaxFailedAttempts; i++)
            {
                Store.SignIn("guess");
            }
            Assert.Equal(CARDLoginStatus.LockedForNMinutes, Store.SignIn("secret"));
        }
    }
}
