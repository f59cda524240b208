using System;

namespace CARD.Skillsbook.Model
{
    // Other request and response types that the client names but reads no member of yet.

    /// <summary>
    /// Answer to /connect, the reachability check.
    /// </summary>
    public class Connectivity
    {
    }

    public class Feedback
    {
    }

    public class SessionQuestionsModel
    {
    }

    public class SessionQuestionResponse
    {
    }
}
