using System;

namespace CARD.Skillsbook.Model
{
    // Appointment-side request and response types that the client names but reads no member of yet.

    public class AppointmentCheckLists
    {
    }

    public class CancellationReason
    {
    }

    public class AppointmentType
    {
    }
}
