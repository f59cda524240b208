/*
 * A signature row stored with an appointment, indexed by AppointmentID and UserType, with the
 * signer's name, the capturing therapist, the time and the signature as bytes and as JSON.
 */
using System;
using CARD.Core.Model;
using CARD.Skillsbook.Model;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// A signature captured for an appointment.
    /// </summary>
    public class CARDSignature : BusinessEntityAutoIncrementBase
    {
        [Indexed]
        public int AppointmentID { get; set; }
        [Indexed]
        public UserType UserType { get; set; }
        public SignatureType SignatureType { get; set; }
        public string NameOfSigner { get; set; }
        public int CapturingTherapistID { get; set; }
        public DateTime DateCaptured { get; set; }
        /// <summary>
        /// Latitude and Longitude are nullable, so a signature can be stored with no position.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public byte[] SignatureData { get; set; }
        public string SignatureVectorJson { get; set; }
    }
}
