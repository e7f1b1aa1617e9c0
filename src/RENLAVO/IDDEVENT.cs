/*
 * Declares one method that logs an event given only its name.
 */
namespace RENLAVO
{
    public interface IDDEVENT
    {
        void LogEvent(string eventName);
    }
}
