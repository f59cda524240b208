/*
 * Checks connectivity without blocking and passes the result to a callback as a bool.
 */
using System;

namespace CARD.Skillsbook.Core
{
    public interface ICheckConnectivityAsync
    {
        void CheckConnectivityAsync(Action<bool> successCallback);
    }
}
