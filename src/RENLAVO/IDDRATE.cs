/*
 * Declares a single Rate method taking no arguments and returning nothing.
 */
namespace RENLAVO
{
    public interface IDDRATE
    {
        void Rate();
    }
}
