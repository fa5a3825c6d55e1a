/*
 * One list slot that shows a card thumbnail with a new-card icon. Thumbnail clicks are pushed into
 * buttonSubject and relayed to every observer obtained from OnClickAsObservable.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.Menu.Icon;

namespace Assets.Scripts.Application.Menu.GachaResult
{

	/// <summary>
	/// ガチャ結果カードリストノード.
	/// </summary>
	public class GachaResultCardListNode : MonoBehaviour
	{

		[SerializeField] private Transform thumbRoot;
		[SerializeField] private Image newIcon;

		private Subject<Unit> buttonSubject = new Subject<Unit>();

		private void Awake()
		{
			// The subject is disposed along with this component.
			this.buttonSubject.AddTo(this);
		}

		/// <summary>
		/// サムネイル押下のストリーム.
		/// </summary>
		/// <returns>The on click as observable.</returns>
		public IObservable<Unit> OnClickAsObservable()
		{
			// Each call makes a fresh subject that relays buttonSubject; the relay lasts as long
			// as this component.
			var subject = new Subject<Unit>();

			this.buttonSubject.Subscribe(subject.OnNext)
				.AddTo(this);

			return subject;
		}

		/// <summary>
		/// ノードを更新する.
		/// </summary>
		public void UpdateNode(Dorvatro.Card ucard, bool isNew, CardThumbnailBaseController thumbnail)
		{
			// 子要素に紐づける
			thumbnail.transform.SetParent(this.thumbRoot, false);

			thumbnail.AddOnClickAction(_ => this.buttonSubject.OnNext(Unit.Default));

			// The icon is hidden first and shown only for new cards, and only after the thumbnail
			// has finished loading.
			this.newIcon.enabled = false;
			if(isNew)
			{
				StartCoroutine (this.WaitLoading(thumbnail));
			}
		}

		/// <summary>
		/// サムネイルのロード完了を待つ
		/// </summary>
		/// <param name="thumbnail">Thumbnail.</param>
		private IEnumerator WaitLoading(CardThumbnailBaseController thumbnail)
		{
			yield return new WaitUntil(() => thumbnail.IsLoadingDone());

			this.newIcon.enabled = true;
		}
	}
}
