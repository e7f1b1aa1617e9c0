/*
 * Declares a single Open method taking no arguments and returning nothing.
 */
namespace RENLAVO
{
    public interface IDDMoreApps
    {
        void Open();
    }
}
