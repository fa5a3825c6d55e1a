/*
 * Builds one reward group row: a rank range label and a child EventRankingRewardNode for each
 * reward pair. Children are created on the first UpdateNode and reused afterwards. The disposables
 * they return are collected so Release can drop them without destroying the children, while
 * Dispose also disposes the children.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.EventInfo.Model;
using UniRx;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventRankingRewardGroupNode : MonoBehaviour
  {
    [SerializeField] private Transform root;
    [SerializeField] private Text rankRangeText;
    [SerializeField] private EventRankingRewardNode nodePrafab;
    
    private List<EventRankingRewardNode> nodes;
    private CompositeDisposable compositeDisposable = new CompositeDisposable();

    public void UpdateNode(EventRankingReward rankingReward)
    {
      rankRangeText.text = rankingReward.GetRankText();

      // Because children are reused by index, later groups must have at least as many reward pairs
      // as the first one, and any extra pairs are not shown.
      if (nodes == null)
      {
        nodes =
          rankingReward.rewardPairs.Select((pair) =>
                                           {
                                             var node = Object.Instantiate(nodePrafab);
                                             node.gameObject.SetActive(true);
                                             node.gameObject.transform.SetParent(root, false);
                                             var d = node.UpdateNode(pair);
                                             compositeDisposable.Add(d);
                                             return node;
                                           }).ToList();

        // The layout is marked for rebuild one frame later, once the new children are in place;
        // the subscription ends with this GameObject.
        Observable.NextFrame()
          .Subscribe((_) => LayoutRebuilder.MarkLayoutForRebuild(root.GetComponent<RectTransform>()))
          .AddTo(this);
      }
      else
      {
        for (int i = 0; i < nodes.Count; ++i)
        {
          var d = nodes[i].UpdateNode(rankingReward.rewardPairs[i]);
          compositeDisposable.Add(d);
        }
      }
    }

    public void Release()
    {
      compositeDisposable.Clear();
    }

    public void Dispose()
    {
      compositeDisposable.Clear();

      if (nodes != null)
      {
        nodes.ForEach((node) => node.Dispose());
      }
    }
  }
}
