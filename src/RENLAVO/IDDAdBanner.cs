/*
 * Declares showing a banner ad, with aBottom defaulting to true, and destroying it.
 */
namespace RENLAVO
{
    public interface IDDAdBanner
    {
        void BannerAdShow(bool aBottom = true);

        void BannerAdDestroy();
    }
}
