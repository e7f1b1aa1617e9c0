/*
 * Three SMTP delivery methods; Network is zero and so the default.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpDeliveryMethod
    {
        Network = 0,
        SpecifiedPickupDirectory = 1,
        PickupDirectoryFromIis = 2
    }
}
