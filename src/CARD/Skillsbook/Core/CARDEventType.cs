/*
 * Kinds of queued background event, numbered from zero; ICARDEvent.EventType returns one of these.
 */
namespace CARD.Skillsbook.Core
{
    public enum CARDEventType
    {
        PrefetchAppointments = 0,
        RetrievePayPeriods = 1,
        RetrieveBehaviorLookups = 2,
        RetrieveProfile = 3,
        CleanupSignatures = 4,
        CleanupLogs = 5
    }
}
