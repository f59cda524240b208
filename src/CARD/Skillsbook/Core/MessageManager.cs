using System;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The library's hook for messages to the user; it does nothing until a UI attaches to its
    /// events.
    /// </summary>
    public static class MessageManager
    {
        public static event Action<string> BlockingMessageShown;
        public static event Action<NotificationMessageType> Dismissed;

        public static void ShowBlockingMessage(string message)
        {
            BlockingMessageShown?.Invoke(message);
        }

        public static void Dismiss(NotificationMessageType messageType)
        {
            Dismissed?.Invoke(messageType);
        }

        public static void DismissBlockingMessage()
        {
            Dismiss(NotificationMessageType.BlockingHUDMessage);
        }
    }
}
