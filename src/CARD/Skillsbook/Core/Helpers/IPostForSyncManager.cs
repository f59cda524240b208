/*
 * Contract for a sync step over one RepositoryTable: it reads and posts a record by integer key
 * for a user context, and names the tables it depends on.
 */
using System.Collections.Generic;
using CARD.Core.Model;
using CARD.Skillsbook.Model;

namespace CARD.Skillsbook.Core.Helpers
{
    interface IPostForSyncManager
    {
        void RetrieveLocalData(int key, UserContext userContext);
        bool Post(int key, UserContext userContext);
        RepositoryTable SyncTable { get; }
        bool SuppressAutomaticLogMessages { get; }
        List<RepositoryTable> DependentTables { get; }
    }
}
