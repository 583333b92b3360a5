/*
 * Enumerates notification channels, numbered from zero: mail, SMS and webhook.
 */
namespace Melteria
{
    public enum NotificationTypeEnum
    {
        Mail,
        SMS,
        WebHook
    }
}
