/*
 * Pushes a master background's thumbnail resource id into its content view once, at construction;
 * Dispose releases nothing.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using System;

    public class BackgroundContentPresenter : IDisposable
    {
        public BackgroundContentPresenter(IBackgroundContent backgroundContent, MasterBackground masterBackground)
        {
            if (backgroundContent == null) {
                throw new ArgumentNullException("backgroundContent");
            }
            backgroundContent.SetResourceId(masterBackground.ThumbnailResourceid);
        }

        public void Dispose()
        {
        }
    }
}
