/*
 * Two SMTP delivery formats; SevenBit is zero and so the default.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpDeliveryFormat
    {
        SevenBit = 0,
        International = 1
    }
}
