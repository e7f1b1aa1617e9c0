/*
 * Delegate for send completion, receiving the sender and AsyncCompletedEventArgs carrying error or
 * cancellation.
 */
using System.ComponentModel;

namespace UT.System.Net.Mail
{
    public delegate void SendCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
