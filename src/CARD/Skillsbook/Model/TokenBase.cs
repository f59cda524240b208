using System;

namespace CARD.Skillsbook.Model
{
    /// <summary>
    /// Base of every request that needs a signed-in user; Token is the session token from
    /// UserContext.Token.
    /// </summary>
    public class TokenBase
    {
        public string Token { get; set; }
    }
}
