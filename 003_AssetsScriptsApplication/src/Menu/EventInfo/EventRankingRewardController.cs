/*
 * Shows the ranking reward groups in a scroll list, filling each group node as it becomes visible
 * and releasing node subscriptions when scrolling stops. Initialize must receive the full list,
 * because the visibility callback indexes into it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.Menu.EventInfo.Model;
using UniRx;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventRankingRewardController : MonoBehaviour
  {
    [SerializeField] private EventScrollList scrollList;

    private CompositeDisposable compositeDisposable = new CompositeDisposable();

    public void Initialize(List<EventRankingReward> list)
    {
      // The callbacks are assigned before scrollList.Initialize so they are in place when the list
      // first lays out its nodes.
      scrollList.onVisibleChanged = OnVisibleChanged(list);
      scrollList.onScrollStop = OnScrollStop;

      scrollList.Initialize(list);
    }

    public void ResetScroll()
    {
      scrollList.ResetScroll();
    }

    public void Cleanup()
    {
      var nodes = scrollList.GetNodes<EventRankingRewardGroupNode>();
      if (nodes != null)
      {
        nodes.ForEach((node) => node.Release());
      }
    }

    public void Terminate()
    {
      // Disposes every group node's children, then drops the rebuild subscription.
      scrollList.Terminate((obj) => obj.GetComponent<EventRankingRewardGroupNode>().Dispose());
      compositeDisposable.Clear();
    }

    private Action<int, GameObject, bool> OnVisibleChanged(List<EventRankingReward> list)
    {
      var rebuilder = new Subject<int>();
      scrollList.SubscribeRebuild(rebuilder, list.Count).AddTo(compositeDisposable);

      // Nodes that become hidden keep their content, and their subscriptions are released in
      // OnScrollStop or Cleanup. Each newly visible index is sent to rebuilder after its node is
      // filled.
      return (i, obj, visible) =>
      {
        var node = obj.GetComponent<EventRankingRewardGroupNode>();
        if (node == null)
        {
          Debug.LogError("node is null");
          return;
        }

        if (visible)
        {
          node.UpdateNode(list[i]);
          rebuilder.OnNext(i);
        }
      };
    }

    private void OnScrollStop(List<GameObject> objs)
    {
      foreach (var obj in objs)
      {
        var node = obj.GetComponent<EventRankingRewardGroupNode>();

        if (node != null)
        {
          node.Release();
        }
        else
        {
          Debug.LogError("node is null");
        }
      }
    }
  }
}
