/*
 * Notification styles: a blocking HUD message (0) or a non-blocking message (1).
 */
namespace CARD.Skillsbook.Core
{
    public enum NotificationMessageType
    {
        BlockingHUDMessage,
        NonBlockingMessage
    }
}
