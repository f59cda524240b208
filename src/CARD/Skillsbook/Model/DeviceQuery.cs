using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// SQL the service sends at login to run on the device's database; Results goes back with it.
    /// </summary>
    public class DeviceQuery
    {
        public int QueryID { get; set; }
        public string CommandText { get; set; }
        public string Results { get; set; }
    }
}
