/*
 * Permission codes granted to a therapist, numbered from 2000.
 */
namespace CARD.Skillsbook.Core
{
    public enum CARDTherapistPermission
    {
        /// <summary>
        /// Codes 2000 to 2003 cover logging in to each environment and logging in as another user.
        /// </summary>
        CanLoginQA = 2000,
        CanLoginStage = 2001,
        CanLoginLive = 2002,
        CanLoginAsAnotherUser = 2003,

        /// <summary>
        /// Codes from 2100 switch features and logging on or off; the numbers skip 2103 to 2109 and
        /// 2115.
        /// </summary>
        EnableVerboseLoginLogging = 2100,
        MissedSignatureLimit50 = 2101,
        MissedSignatureLimit5 = 2102,
        UseMessageBarAlternative = 2110,
        EnableDTTWorksheet = 2111,
        EnableBehaviors = 2112,
        CanChangeLoginUserType = 2113,
        EnableBehaviorConfirmation = 2114,
        EnableNetExemplarWorksheet = 2116,
        EnableTadWorksheet = 2117,
        EnablePauseAndResumeDttSets = 2118,
        EnableMands = 2119,
        EnableExemplarGeneralizationWorksheet = 2120,
        EnableStickyDttSets = 2121,
        EnableExemplarAndSdValidation = 2122,
        EnableTrialCreationRestriction = 2123,
        EnableExemplarCreationRestriction = 2124,
        EnableBackgroundPosting = 2125,
        EnableBackgroundLogging = 2126,
        EnableXamarinInsights = 2127,
    }
}
