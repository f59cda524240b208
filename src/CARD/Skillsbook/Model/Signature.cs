/*
 * Holds one captured signature of an appointment, tied to it by AppointmentID and classed by
 * SignatureType as the therapist's or a parent's.
 */
using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// A captured signature; the fields of CARDSignature.
    /// </summary>
    public class Signature
    {
        public int AppointmentID { get; set; }
        public SignatureType SignatureType { get; set; }
        public string NameOfSigner { get; set; }
        public int CapturingTherapistID { get; set; }
        public DateTime DateCaptured { get; set; }
        /// <summary>
        /// Latitude and Longitude are nullable, so a signature can be saved without a position.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public byte[] SignatureData { get; set; }
        public string SignatureVectorJson { get; set; }
    }
}
