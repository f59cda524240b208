using System;
using System.Threading.Tasks;

namespace CARD.Skillsbook.Core
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Hands the task's exception to onError when the task faults.
        /// </summary>
        public static Task Finally(this Task task, Action<Exception> onError)
        {
            return task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    onError(t.Exception.InnerException);
                }
            });
        }
    }
}
