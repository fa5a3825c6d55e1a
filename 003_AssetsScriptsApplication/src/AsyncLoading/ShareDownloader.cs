/*
 * Downloader variant that gets its URL from GamePath.GetShareUrl, using the inherited hash and
 * pathName.
 */
namespace Assets.Scripts.Application.AsyncLoading
{
    internal class ShareDownloader : Downloader
    {
        public ShareDownloader(string aPathName)
            : base(aPathName)
        {
        }

        internal override string GetUrl()
        {
            return GamePath.GetShareUrl(hash, pathName);
        }
    }
}
