/*
 * Three SMTP access levels, with None at zero.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpAccess
    {
        None = 0,
        Connect = 1,
        ConnectToUnrestrictedPort = 2
    }
}
