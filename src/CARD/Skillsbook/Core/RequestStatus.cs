/*
 * Service request outcomes and connection states, followed by a second enum for request log
 * entries.
 */
namespace CARD.Skillsbook.Core
{
    public enum RequestStatus
    {
        ServiceCallSuccessful = 1,
        ServiceCallFailed = 2,
        Syncing = 3,
        Offline = 4
    }

    public enum RequestLogType
    {
        LastRequestSuccess = 0,
        PreviousRequestSuccess = 1,
        UnableToConnect = 2
    }
}
