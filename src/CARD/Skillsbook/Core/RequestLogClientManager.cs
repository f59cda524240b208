/*
 * Judges how current the locally held data of one entity type is for a given day, using the
 * request log of the logged-in therapist and user type. It takes the latest logged request for
 * that date. If that request succeeded, the data is fresh. Otherwise it falls back to the latest
 * successful request and judges freshness against maxAge. The outcome, with the item count and
 * time of the latest request, is returned as a RequestLogInfo.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public class RequestLogClientManager
    {
        public static RequestLogInfo GetRequestLogInfo(RequestEntityType entityType, DateTime requestDateUtc, TimeSpan maxAge, int localRecordCount)
        {
            RequestLogInfo requestLog = new RequestLogInfo();
            // Only the date part of requestDateUtc is passed to the log lookups.
            RequestLog lastRequest = SkillsbookRepository.GetRequestLogLast(LoginClientManager.TherapistID, LoginClientManager.UserType,
                                                                            requestDateUtc.Date, entityType);

            // These copy the latest request even when it failed, so ItemReturned and
            // RequestDateUtc describe that attempt, not the last success.
            requestLog.ItemReturned = lastRequest.ItemsReturned;
            requestLog.RequestDateUtc = lastRequest.RequestDateUtc;

            // With nothing stored locally, an earlier success counts only if it returned zero
            // items; any other case is reported as UnableToConnect with IsFresh left false.
            if (localRecordCount == 0)
            {
                if (lastRequest.Status == RequestStatus.ServiceCallSuccessful)
                {
                    requestLog.IsFresh = true;
                    requestLog.RequestType = RequestLogType.LastRequestSuccess;
                }
                else
                {
                    RequestLog lastSuccessfulRequest = SkillsbookRepository.GetRequestLogLastSuccessful(LoginClientManager.TherapistID, LoginClientManager.UserType,
                                                                                                                      requestDateUtc.Date, entityType);
                    if (lastSuccessfulRequest != null && lastSuccessfulRequest.ItemsReturned == 0)
                    {
                        requestLog.RequestType = RequestLogType.PreviousRequestSuccess;
                        // Fresh means the success is no older than maxAge: for requestDateUtc
                        // 12:00 and maxAge of 2 hours, a success at 10:00 or later is fresh, one
                        // at 09:59 is not.
                        requestLog.IsFresh = lastSuccessfulRequest.RequestDateUtc >= requestDateUtc.Add(-maxAge);
                    }
                    else
                    {
                        requestLog.RequestType = RequestLogType.UnableToConnect;
                    }
                }
            }
            else
            {
                // With local records present, any earlier success counts, however many items it
                // returned.
                if (lastRequest.Status == RequestStatus.ServiceCallSuccessful)
                {
                    requestLog.RequestType = RequestLogType.LastRequestSuccess;
                    requestLog.IsFresh = true;
                }
                else
                {
                    RequestLog lastSuccessfulRequest = SkillsbookRepository.GetRequestLogLastSuccessful(LoginClientManager.TherapistID, LoginClientManager.UserType,
                                                                                                        requestDateUtc.Date, entityType);
                    requestLog.RequestType = RequestLogType.PreviousRequestSuccess;

                    if (lastSuccessfulRequest != null)
                    {
                        requestLog.RequestType = RequestLogType.PreviousRequestSuccess;
                        requestLog.IsFresh = lastSuccessfulRequest.RequestDateUtc >= requestDateUtc.Add(-maxAge);
                    }
                    else
                    {
                        // No success on record leaves IsFresh false.
                        requestLog.RequestType = RequestLogType.UnableToConnect;
                    }
                }
            }
            return requestLog;
        }


    }

    /// <summary>
    /// Result of GetRequestLogInfo; IsFresh stays false unless a branch sets it.
    /// </summary>
    public class RequestLogInfo
    {
        public int ItemReturned { get; set; }
        public bool IsFresh { get; set; }
        public DateTime RequestDateUtc { get; set; }

        /// <summary>
        /// Whether the last request was a successful request as well as whether a previous successful request.
        /// </summary>
        public RequestLogType RequestType { get; set; }

    }
}
