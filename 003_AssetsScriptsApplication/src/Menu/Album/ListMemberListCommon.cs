/*
 * A ScrollList that runs its node-position coroutines on the album scene manager instead of on
 * itself. This keeps them running independently of this object's active state, which is why they
 * must be stopped explicitly through the same manager.
 */
using UnityEngine;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Album
{
    internal class ListMemberListCommon : ScrollList
    {
        protected override void StartUpdateNodePositionCorutine()
        {
            // Starts only when no run is active and there are more items than instantiated nodes,
            // since otherwise no node ever needs repositioning.
            if (updateNodePositionCoroutine == null && maxCount > instantateNodeCount)
            {
                updateNodePositionCoroutine = AlbumSceneManager.Instance.StartCoroutine(UpdateNodePosition());
                finishUpdateNodePositionCoroutine = AlbumSceneManager.Instance.StartCoroutine(FinishUpdateNode());
            }
        }

        protected override void StopUpdateNodePositionCorutine()
        {
            // Each handle is nulled after stopping, so a later start is allowed again.
            if (updateNodePositionCoroutine != null)
            {
                AlbumSceneManager.Instance.StopCoroutine(updateNodePositionCoroutine);
                updateNodePositionCoroutine = null;
            }
            if (finishUpdateNodePositionCoroutine != null)
            {
                AlbumSceneManager.Instance.StopCoroutine(finishUpdateNodePositionCoroutine);
                finishUpdateNodePositionCoroutine = null;
            }
        }
    }
}
