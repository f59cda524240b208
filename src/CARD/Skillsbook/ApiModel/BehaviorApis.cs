/*
 * Declares ServiceStack request DTOs for behavior data. Each class binds to a route, inherits
 * TokenBase, and names its response type through IReturn, so typed clients know what comes back.
 */
using CARD.Skillsbook.Model;
using ServiceStack;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CARD.Skillsbook.ApiModel
{
    [Route("/behaviors", "POST")]
    public class GetBehaviors : TokenBase, IReturn<BehaviorInfo>
    {
        public List<int> PatientIDs { get; set; }
        /// <summary>
        /// Only EndRange is marked required; PatientIDs may be left out of the request.
        /// </summary>
        [Required]
        public string EndRange { get; set; }
    }

    [Route("/behavior/bip")]
    public class GetBehaviorInterventionPlan : TokenBase, IReturn<PatientBehaviorInterventionPlan>
    {
        [Required]
        public int? PatientBehaviorID { get; set; }
    }

    [Route("/behavior/summaryall")]
    public class GetBehaviorDataSummarizedAll : TokenBase, IReturn<List<PatientBehaviorEventSummary>>
    {
        public List<int> PatientIDs { get; set; }
        [Required]
        public string EndRange { get; set; }
    }
}
