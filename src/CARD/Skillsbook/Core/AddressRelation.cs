/*
 * Names what an address belongs to, such as an appointment or a patient site.
 */
namespace CARD.Skillsbook.Core
{
    public enum AddressRelation
    {
        Appointment = 1,
        EmployeeProfile = 2,
        PatientSite = 3,
        MissedSignature = 4
    }
}
