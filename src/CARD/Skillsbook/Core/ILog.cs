/*
 * Logging contract; the exception overload takes a crashing flag that defaults to true.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public interface ILog
    {
        void WriteLine(string message);
        void WriteLine(string message, Exception exception, bool crashing = true);
        void Checkpoint(string name);
    }
}
