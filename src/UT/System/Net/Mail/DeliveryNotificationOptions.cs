/*
 * Combinable notification flags; None is zero and the rest are single bits.
 */
using System;

namespace UT.System.Net.Mail
{
    [Flags]
    public enum DeliveryNotificationOptions
    {
        None = 0,
        OnSuccess = 1,
        OnFailure = 2,
        Delay = 4,
        Never = 134217728
    }
}
