/*
 * Checks that application settings are stored per therapist ID, and that an ID with no stored
 * settings still gets usable values. The store is reset before each test.
 */
using System;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    [Collection("Store")]
    public class SettingsTests
    {
        public SettingsTests()
        {
            Store.Reset();
        }

        [Fact]
        public void Settings_are_kept_per_therapist()
        {
            var setting = SkillsbookRepository.GetApplicationSetting(3);
            setting.ShowDttWorksheet = true;
            setting.SessionTimeoutMinutes = 45;
            SettingsClientManager.SaveApplicationSettings(setting);

            var stored = SkillsbookRepository.GetApplicationSetting(3);
            Assert.True(stored.ShowDttWorksheet);
            Assert.Equal(45, stored.SessionTimeoutMinutes);
            // Therapist 4 is read after saving for therapist 3, to show the save did not change
            // another therapist's settings.
            Assert.False(SkillsbookRepository.GetApplicationSetting(4).ShowDttWorksheet);
        }

        [Fact]
        public void An_unknown_therapist_gets_working_defaults()
        {
            // Nothing was saved for therapist 99, so every value here comes from defaults that
            // carry the requested ID.
            var setting = SkillsbookRepository.GetApplicationSetting(99);
            Assert.Equal(99, setting.TherapistID);
            Assert.True(setting.SessionTimeoutMinutes > 0);
            Assert.True(setting.ConnectivityCheckTimeout > TimeSpan.Zero);
            Assert.False(setting.IsLockedOut);
        }
    }
}
