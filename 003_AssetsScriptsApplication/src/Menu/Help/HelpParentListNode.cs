/*
 * Builds one expandable help category row. A button flips a reactive toggle, and the toggle's
 * handler spawns one child row per child help entry under content, stacks them top-down, and
 * tweens the layout element's preferred height open or back to zero. Clicks on child rows are
 * passed to the observer as the matching child entry. Initialize must run first; Dispose ends
 * every subscription and returns any spawned rows to the pool.
 */
using DG.Tweening;
using DigitalRuby.Pooling;
using Quanonia;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Help
{
	[ExecuteInEditMode]
	public class HelpParentListNode : MonoBehaviour,IDisposable
	{
		private BoolReactiveProperty toggle = new BoolReactiveProperty();
		[SerializeField] private Text title;
		[SerializeField] private UIButton button;
		[SerializeField] private RectTransform content;
		[SerializeField] private LayoutElement element;
		[SerializeField] private RectOffset padding;
		[SerializeField] private float spacing;
		[SerializeField] private GameObject openIcon;
		[SerializeField] private GameObject closeIcon;

		private CompositeDisposable compositeDisposable = new CompositeDisposable();
		public void Initialize(IObserver<Quanonia.Help> observer, ISpawner spawner, Quanonia.Help help)
		{
			title.text = help.title;

            List<Quanonia.Help> children = MasterUtil.GetHelpChildren(help.id);
			// With no children the method returns before the button is wired, so the row can never
			// expand.
			if (children.Count == 0)
			{
				Debug.LogErrorFormat("Child help does not exist. parent help id:{0}.", help.id);
				return;
			}

			button.OnClickAsObservable().Subscribe(_ => { toggle.Value = !toggle.Value; }).AddTo(compositeDisposable);

			// SkipLatestValueOnSubscribe drops the initial false, so the handler first runs on the
			// first click, with true. ToggleAction is built only once, so the state it captures
			// lasts across every toggle.
			toggle.SkipLatestValueOnSubscribe().Subscribe(ToggleAction(observer, spawner, children)).AddTo(compositeDisposable);
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}

		private Action<bool> ToggleAction(IObserver<Quanonia.Help> observer, ISpawner spawner, List<Quanonia.Help> children)
		{
			var nodes = new List<HelpChildListNode>();
			var childClickDisposable = new CompositeDisposable();
			compositeDisposable.Add(childClickDisposable);
			// Both cleanup parts are registered with compositeDisposable, so Dispose also returns
			// rows that are still on screen.
			compositeDisposable.Add(Disposable.Create(() => { ReturnToCacheNodes(nodes); }));
			Tweener twenner = null;
			return open =>
			{
				openIcon.SetActive(!open);
				closeIcon.SetActive(open);

				if (twenner != null)
				{
					twenner.Kill();
				}

				if (open)
				{
					// Rows are still present if a reopen killed the close tween before its
					// OnComplete returned them to the pool. In that case only the last row is
					// measured again to get the target height.
					var pos = 0F;
					//nodeがなければ生成する
					if (nodes.Count == 0)
					{
						for (int i = 0; i < children.Count; i++)
						{
							HelpChildListNode node = spawner.Spawn<HelpChildListNode>(content);
							node.UpdateNode(children[i]);
							nodes.Add(node);
							pos = SetNodePos(node.GetComponent<RectTransform>(), i);
						}
					}
					else
					{
						//さっきの設定を流用するためその場で再セット
						pos = SetNodePos(nodes[nodes.Count - 1].GetComponent<RectTransform>(), nodes.Count - 1);
					}

					nodes.Select((obj, i) => obj.OnChildClickAsObservable().Select(_ => i)).ToList().ForEach(stream => stream.Subscribe(index =>
					{
						observer.OnNext(children[index]);
					}).AddTo(childClickDisposable));

					twenner = DOTween.To(() => element.preferredHeight, x => element.preferredHeight = x, pos, 0.4F).SetEase(Ease.OutExpo).SetAutoKill();
				}
				else
				{
					childClickDisposable.Clear();
					twenner = DOTween.To(() => element.preferredHeight, x => element.preferredHeight = x, 0F, 0.2F).SetEase(Ease.OutExpo).OnComplete(() => { ReturnToCacheNodes(nodes); }).SetAutoKill();
				}
			};
		}

		private void ReturnToCacheNodes(List<HelpChildListNode> nodes)
		{
			nodes.ForEach(node => { SpawningPool.ReturnToCache(node.gameObject); });
			nodes.Clear();
		}

		private float SetNodePos(RectTransform t, int no)
		{
			t.anchorMin = Vector2.up;
			t.anchorMax = Vector2.up;

			var posX = padding.left + t.sizeDelta.x / 2F;
			// Example: with padding top 10, bottom 10, row height 100, spacing 5 and index 2, posY
			// is 10+200+50+10=270 and the return is 270+50+10=330. The y value is negated because
			// rows run down from the top-left anchor.
			var posY = padding.top + t.sizeDelta.y * no + t.sizeDelta.y / 2F + spacing * no;
			t.anchoredPosition = new Vector2(posX, -posY);

			return posY + t.sizeDelta.y / 2F + padding.bottom;
		}
	}
}
