using UnityEngine;
using UniRx;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Option
{
	/// <summary>
	/// オンオフを切り替えれる二つのボタン
	/// </summary>
	public class ButtonGroup : MonoBehaviour
	{
		/// <summary>
		/// オンボタン
		/// </summary>
		[SerializeField]
		private UIButton onButton = null;

		/// <summary>
		/// オンボタンアクティブ状態表示オブジェクト
		/// </summary>
		[SerializeField]
		private GameObject activeOnButtonObject = null;

		/// <summary>
		/// オンボタン非アクティブ状態表示オブジェクト
		/// </summary>
		[SerializeField]
		private GameObject inactiveOnButtonObject = null;

		/// <summary>
		/// オフボタン
		/// </summary>
		[SerializeField]
		private UIButton offButton = null;

		/// <summary>
		/// オフボタンアクティブ状態表示オブジェクト
		/// </summary>
		[SerializeField]
		private GameObject activeOffButtonObject = null;

		/// <summary>
		/// オフボタン非アクティブ状態表示オブジェクト
		/// </summary>
		[SerializeField]
		private GameObject inactiveOffButtonObject = null;

		/// <summary>
		/// オンフラグ
		/// </summary>
		public bool On { get; private set; }

		/// <summary>
		/// 初期化する
		/// </summary>
		/// <param name="on">初期状態でオンにしておくか</param>
		public void Initialize(bool on)
		{
			// Visuals are set before the click handlers are wired, so the first frame already
			// shows the initial state.
			this.changeButtonState(on);

			this.On = on;

			// ボタンを押下された時の処理を登録.
			this.onButton.OnClickAsObservable()
				.Subscribe<UniRx.Unit>(_ =>
				{
					this.On = true;
					this.changeButtonState(true);
				});

			this.offButton.OnClickAsObservable()
				.Subscribe<UniRx.Unit>(_ =>
				{
					this.On = false;
					this.changeButtonState(false);
				});
		}

		/// <summary>
		/// ボタンのオンオフ状態を切り替える
		/// </summary>
		/// <param name="on">true:オン, false:オフ</param>
		private void changeButtonState(bool on)
		{
			// オンにしたい方はイベントを繋がない
			this.onButton.enabled = !on;
			// The selected side's button is disabled, so only the opposite button responds.
			// Pressing the current choice does nothing.
			this.offButton.enabled = on;

			// オンオフの状態を反映させる
			this.activeOnButtonObject.SetActive(on);
			// Exactly one visual of each pair is shown. When on is true, the active "on" and the
			// inactive "off" objects are visible.
			this.inactiveOnButtonObject.SetActive(!on);
			this.activeOffButtonObject.SetActive(!on);
			this.inactiveOffButtonObject.SetActive(on);
		}
	}
}
