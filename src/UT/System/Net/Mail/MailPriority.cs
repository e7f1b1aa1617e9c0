/*
 * Three mail priorities; Normal is zero and so the default.
 */
namespace UT.System.Net.Mail
{
    public enum MailPriority
    {
        Normal = 0,
        Low = 1,
        High = 2
    }
}
