/*
 * Scene step for the "batchdownload" scene: after base initialization it hands itself to the batch
 * download manager singleton, whose IsDone flag it then reports as its own completion.
 */
using Assets.Scripts.Application.Menu.BatchDownload;
using System.Collections;

namespace Assets.Scripts.Application.Scene
{
    public class BatchDownloadAssets : Base<object>
    {
        public BatchDownloadAssets(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("batchdownload");
        }

        public override IEnumerator Initialize(object arg = null)
        {
            yield return base.Initialize(arg);
            // Runs only after the base initialization coroutine has completed.
            BatchDownloadSceneManager.Instance.StartScene(this);
        }

        public override bool IsDone ()
        {
            return BatchDownloadSceneManager.Instance.IsDone;
        }
    }
}
