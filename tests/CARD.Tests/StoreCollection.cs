using System;
using System.Collections.Generic;
using System.IO;
using CARD.Core.Model;
using CARD.Skillsbook.Core;
using Xunit;

namespace CARD.Tests
{
    /// <summary>
    /// The library keeps its store, sign-in and settings in static state, so every test class
    /// that uses them belongs to this collection and runs alone.
    /// </summary>
    [CollectionDefinition("Store")]
    public class StoreCollection
    {
    }

    static class Store
    {
        static readonly string folder = Path.Combine(Path.GetTempPath(), "card-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// An empty store in a temporary folder, offline and signed out.
        /// </summary>
        public static void Reset()
        {
            Directory.CreateDirectory(folder);
            SkillsbookRepository.DatabaseFolder = folder;
            SyncManager.SetReachability(false);
            LoginClientManager.Logout();
            LoginClientManager.Init();
            SettingsClientManager.Dispose();
            SkillsbookRepository.RecreateDatabase();
        }

        /// <summary>
        /// Stores the login of therapist 7, "alice", as an earlier online sign-in would have.
        /// </summary>
        public static void StoreLogin(string password)
        {
            SkillsbookRepository.UpdateLogin(ClientModelConverters.ToCARDTherapistLogin(7, "alice", Cryptography.SHA1_HashAndPrefixWithEscapeChar(password), UserType.Employee, null, "token", new List<int>()));
        }

        public static CARDLoginStatus SignIn(string password)
        {
            return LoginClientManager.Login("alice", password, UserType.Employee, AppType.SkillsLogBook, "", "");
        }
    }
}
