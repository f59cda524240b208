using System.Linq;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// This tells us where an appointment is coming from
    /// </summary>
    public enum DocumentClass
    {
        /// <summary>
        /// Values identify the payer source and are stored, so keep them fixed.
        /// </summary>
        District=1,
        RegionalCenter=2,
        PrivatePay=3,
        PrivateInsurance=4,
        Military=5,
        NonBillable=6
    }
}
