/*
 * Who cancelled: Therapist 1, Client 2, Corporate 3, as in CARDCancellationType.
 */
using System;

namespace CARD.Skillsbook.Model
{
    [Flags]
    public enum CancellationType
    {
        Therapist = 1,
        Client = 2,
        Corporate = 3
    }
}
