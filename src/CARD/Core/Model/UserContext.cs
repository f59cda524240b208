using System;

namespace CARD.Core.Model
{
    /// <summary>
    /// Credentials of the signed-in user handed to each service call.
    /// </summary>
    public class UserContext
    {
        public string Token { get; set; }
        public string Username { get; set; }
        public UserType UserType { get; set; }
    }
}
