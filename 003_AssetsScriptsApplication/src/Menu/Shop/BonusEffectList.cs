/*
 * Shows up to two bonus effects as list entries spawned from a prefab, and keeps a details button
 * and a no-bonus text in step with how many entries exist. SetBonusEffect first destroys the
 * previous entries through contentHandles. Then, for each of the two effects, it picks the last
 * step in GetSteps order whose RequiredLevel the card level reaches, and hands that step to
 * AddBonusEffect. AddBonusEffect spawns and fills an entry and raises numberOfElements, whose
 * subscription from Awake toggles the button and the text. Button clicks are relayed through
 * onOpenDetails, which callers read via ObserveOpenDetails.
 */
using System;
using System.Linq;
using UniRx;
using JetBrains.Annotations;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// ボーナス効果の説明のリスト.
    /// 
    /// <para>各要素は <see cref="BonusEffectDisplay"/> で表現される.</para>
    /// </summary>
    public class BonusEffectList : MonoBehaviour
    {
        #region Serialized Field
        
        /// <summary>
        /// 要素を配置する親要素.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private RectTransform elementContainer;
        
        /// <summary>
        /// 要素のプレハブ.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GameObject elementPrefab;

        /// <summary>
        /// 詳細を表示するボタン.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private UIButton buttonToOpenDetails;

        /// <summary>
        /// ボーナスの効果がない場合に表示するテキスト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Text textForNoBonus;
        
        #endregion

        /// <summary>
        /// 詳細を表示するというイベントを発行するリクエストの通知.
        /// </summary>
        private readonly Subject<Unit> onOpenDetails = new Subject<Unit>();

        /// <summary>
        /// 要素の数.
        /// </summary>
        private readonly IntReactiveProperty numberOfElements = new IntReactiveProperty();

        /// <summary>
        /// 要素関連の購読の破棄に関する責任を負う.
        /// </summary>
        private readonly CompositeDisposable contentHandles = new CompositeDisposable();
        
        /// <summary>
        /// 破棄に関する責任を持つオブジェクトをセットアップする.
        /// </summary>
        private void Awake()
        {
            // Ties disposal of the subject to the destruction of this component, so subscribers
            // are released with it.
            onOpenDetails.AddTo(this);

            if (buttonToOpenDetails != null)
            {
                buttonToOpenDetails
                    .OnClickAsObservable()
                    .SubscribeWithState(onOpenDetails, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }

            // A ReactiveProperty pushes its current value on subscribe, so this runs at once with
            // 0: the button is hidden and the no-bonus text is shown until an entry is added. With
            // x = 2 the button is shown and the text is disabled.
            numberOfElements
                .SubscribeWithState2(buttonToOpenDetails, textForNoBonus, (x, button, _textForNoBonus) =>
                {
                    if (button != null) { button.gameObject.SetActive(x > 0); }
                    if (_textForNoBonus != null) { _textForNoBonus.enabled = x <= 0; }
                })
                .AddTo(this);
        }

        /// <summary>
        /// ボーナス効果を設定する.
        /// </summary>
        /// <param name="effect1">ボーナス効果1.</param>
        /// <param name="effect2">ボーナス効果2.</param>
        /// <param name="cardLevel">カードレベル.</param>
        public void SetBonusEffect(MasterBonusEffect effect1, MasterBonusEffect effect2, long cardLevel)
        {
            // Clear disposes every registered handle, which destroys each previous entry object.
            // Resetting the count to 0 hides the button again; when the count is already 0,
            // nothing is pushed.
            contentHandles.Clear();
            numberOfElements.Value = 0;

            // Worked case: steps that need levels 1, 5 and 10, with cardLevel 7, are filtered to
            // [1, 5], and the level-5 step is taken. With cardLevel 0 the list is empty and that
            // effect is dropped, so zero, one or two entries result. The query is lazy and only
            // runs in the foreach below.
            var effects =
                new[] { effect1, effect2 }
                    .Select(
                        x => x.GetSteps()
                            .Where(y => y.RequiredLevel <= cardLevel)
                            .ToList()
                    )
                    .Where(x => x.Count > 0)
                    .Select(x => x[x.Count - 1])
                ;
            
            foreach (var e in effects)
            {
                AddBonusEffect(e.Name, e.Description);
            }
        }
        
        /// <summary>
        /// ボーナスの効果を追加する.
        /// </summary>
        /// <param name="effectName">効果の名称.</param>
        /// <param name="effectDescription">効果の説明.</param>
        private void AddBonusEffect([NotNull] string effectName, [NotNull] string effectDescription)
        {
            if (effectName == null) { throw new ArgumentNullException("effectName"); }
            if (effectDescription == null) { throw new ArgumentNullException("effectDescription"); }
            // Without a container or a prefab, nothing is spawned and the count is left unchanged.
            if (elementContainer == null || elementPrefab == null) { return; }
            
            var elementObject = Instantiate(elementPrefab, elementContainer);
            if (elementObject != null)
            {
                // 要素のエントリの初期化.
                var element = elementObject.GetComponent<BonusEffectDisplay>();
                // An entry without BonusEffectDisplay is destroyed at once. It is neither counted
                // nor registered in contentHandles.
                if (element == null)
                {
                    Debug.LogWarning($"Component <{typeof(BonusEffectDisplay).Name}> is not found.");
                    Destroy(elementObject);
                    return;
                }

                element.SetName(effectName);
                element.SetDescription(effectDescription);
                // The pre-increment writes the new count first and passes it on, so entries get
                // indices 1 and 2 in spawn order. Each write also updates the button and the
                // no-bonus text.
                element.SetIndex(++numberOfElements.Value);
                element.Show();
            }
            
            // Registering each spawned entry lets the next SetBonusEffect call destroy it. The
            // null check inside also covers entries already destroyed elsewhere, because Unity's
            // comparison treats destroyed objects as null.
            if (!contentHandles.IsDisposed)
            {
                contentHandles.Add(
                    Disposable.Create(
                        () =>
                        {
                            if (elementObject != null)
                            {
                                Destroy(elementObject);
                            }
                        }
                    )
                );
            }
        }

        /// <summary>
        /// 詳細を表示するというイベントを発行するリクエストを監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveOpenDetails()
        {
            return onOpenDetails;
        }
    }
}
