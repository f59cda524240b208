using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The lesson, activity and target exemplars last chosen on an appointment's DTT sheet; the
    /// lesson and activity are stored by ID and read back with the selection.
    /// </summary>
    public class CARDDttSelection : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        public int PatientID { get; set; }
        public int LessonID { get; set; }
        public int SDID { get; set; }
        [JsonIgnore]
        public string TargetExemplarIDsText
        {
            get { return string.Join(",", TargetExemplarIDs ?? new List<int>()); }
            set { TargetExemplarIDs = string.IsNullOrEmpty(value) ? new List<int>() : value.Split(',').Select(int.Parse).ToList(); }
        }

        [Ignore]
        public CARDPatientLesson Lesson { get; set; }
        [Ignore]
        public CARDPatientSD SD { get; set; }
        [Ignore]
        public List<int> TargetExemplarIDs { get; set; } = new List<int>();
    }
}
