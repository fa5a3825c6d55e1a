/*
 * Shows a chibi character on the member top menu for each card of the active unit and plays a
 * random action when one is tapped. On activation every slot is asked to load its card, in a fixed
 * order; a slot that already shows that card keeps it, and any other slot destroys its old
 * character and loads the new one in a coroutine run on this controller. Deactivation stops those
 * coroutines and clears file requests for slots whose load did not finish.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Dorvatro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Member
{
    /// <summary>
    /// ユニットトップメニューの編成中アイドルボタンの管理
    /// </summary>
    class MemberTopCardController : MemberControllerBase
    {
        /// <summary>
        /// Sets the order in which slots are requested: 2, 1, 3, 0, 4. Each value v loads slot v
        /// with the unit's card_id_(v+1). The loop indexes this array by slot count, so
        /// characterInfoList can hold at most five entries.
        /// </summary>
        readonly int[] loadOrderArray = new int[] { 2, 1, 3, 0, 4 };

        /// <summary>
        /// キャラクタ管理情報を格納しているリスト
        /// </summary>
        [SerializeField]
        List<CharacterDataInfo> characterInfoList = new List<CharacterDataInfo>();

        /// <summary>
        /// キャラクタアニメーションのリスト
        /// </summary>
        [SerializeField]
        List<string> actionAnimeName = new List<string>();


        protected override void OnInitailize()
        {
            // Every slot receives the same animation name list, so tapping any slot picks from the
            // same actions.
            foreach (var info in characterInfoList)
            {
                info.Initialize(actionAnimeName);
            }

            base.OnInitailize();
        }

        /// <summary>
        /// 表示時処理
        /// </summary>
        public override void OnSetActive()
        {
            base.OnSetActive();
            var unit = UnitService.GetActiveUnit();
            for (int i = 0; i < characterInfoList.Count; i++)
            {
                switch (loadOrderArray[i])
                {
                    case 0:
                        // Each slot gets the card for its own position, so only the order of the
                        // calls follows loadOrderArray.
                        characterInfoList[0].RequestLoadCharacter(unit.card_id_1, this);
                        break;
                    case 1:
                        characterInfoList[1].RequestLoadCharacter(unit.card_id_2, this);
                        break;
                    case 2:
                        characterInfoList[2].RequestLoadCharacter(unit.card_id_3, this);
                        break;
                    case 3:
                        characterInfoList[3].RequestLoadCharacter(unit.card_id_4, this);
                        break;
                    case 4:
                        characterInfoList[4].RequestLoadCharacter(unit.card_id_5, this);
                        break;
                }
            }

            // 中断ストーリーがあるか
            MemberSceneManager.Instance.CheckInterruptOpenNewStory();
        }


        /// <summary>
        /// 非表示時処理
        /// </summary>
        public override void OnSetDeactive()
        {
            // This stops the load coroutines, because slots run them on this controller. A slot
            // stopped mid-load keeps isLoading false, which Deactive relies on.
            StopAllCoroutines();

            foreach (var info in characterInfoList)
            {
                info.Deactive();
            }

            base.OnSetDeactive();
        }

        /// <summary>
        /// ユニットトップメニューの編成中アイドルボタンの情報
        /// </summary>
        [System.Serializable]
        public class CharacterDataInfo
        {
            /// <summary>
            /// Chibiの設置する場所
            /// </summary>
            public GameObject node;

            /// <summary>
            /// ローディング中に表示するオブジェクト
            /// </summary>
            public GameObject loadIcon;

            /// <summary>
            /// アニメーションのトリガー
            /// </summary>
            public UIButton buttonAction;

            /// <summary>
            /// Chibiキャラクタ
            /// </summary>
            ChibiCharacterController controller = null;

            /// <summary>
            /// 所持しているカードのUID
            /// </summary>
            long cardId = 0;

            /// <summary>
            /// 読み込み完了したか
            /// </summary>
            bool isLoading;

            /// <summary>
            /// アニメーションのリスト用
            /// </summary>
            List<string> ActionNameList;

            /// <summary>
            /// 初期化
            /// </summary>
            public void Initialize(List<string> nameList)
            {
                ActionNameList = nameList;

                // Adds a listener on each call, so Initialize is meant to run once per slot.
                buttonAction.onClick.AddListener(OnClickButton);
                loadIcon.SetActive(false);
            }

            /// <summary>
            /// 情報から必要があればキャラクタを読み込む
            /// </summary>
            /// <param name="uid"></param>
            public void RequestLoadCharacter(long uid, MonoBehaviour user)
            {
                var loadedCard = CardService.GetCardFromId(uid);

                // For example, a slot showing card 10 that is asked for card 10 keeps its
                // character and re-enables the button. Asked for card 12, it destroys the old
                // character and loads the new one. If the card cannot be found, the slot is
                // cleared and left empty.
                if (loadedCard == null || cardId != uid)
                {
                    if (controller != null)
                    {
                        Object.Destroy(controller.gameObject);
                        controller = null;
                        buttonAction.enabled = false;
                    }

                    // カードがない場合はキャラクタがそもそも無い
                    if (loadedCard == null)
                    {
                        buttonAction.enabled = false;
                        return;
                    }
                }

                // 同じカードを読み込む
                if (cardId == uid && controller != null)
                {
                    buttonAction.enabled = true;
                    return;
                }

                cardId = uid;
                // The id is recorded before loading starts. isLoading stays false until the
                // creation callback succeeds.
                isLoading = false;

                // CharacterDataInfo is not a MonoBehaviour, so the coroutine is started on the
                // caller passed in.
                user.StartCoroutine(LoadCharacter(loadedCard));
            }

            /// <summary>
            /// キャラクタの読み込み処理
            /// </summary>
            /// <param name="card"></param>
            IEnumerator LoadCharacter(Card card)
            {
                // The button stays disabled while loading, so taps before the character exists do
                // nothing.
                loadIcon.SetActive(true);
                buttonAction.enabled = false;

                // キャラクターを読み込む
                yield return ChibiCharacterController.CreateCharacter(card, chibiCharacter =>
                {
                    if (chibiCharacter != null)
                    {
                        loadIcon.SetActive(false);

                        this.controller = chibiCharacter;

                        // The character is parented with worldPositionStays false, placed at the
                        // node's origin and given the node's layer, so it renders with that node.
                        this.controller.transform.SetParent(node.transform, false);
                        this.controller.transform.localPosition = Vector3.zero;
                        this.controller.gameObject.layer = node.layer;
                        this.controller.SetMenuShadow();

                        this.controller.StartSequence("Field_idle");

                        buttonAction.enabled = true;
                        isLoading = true;
                    }
                    else
                    {
                        // On failure the slot holds no character and the button stays disabled.
                        this.controller = null;
                        buttonAction.enabled = false;
                    }
                });
            }

            public void Deactive()
            {
                // メニューではアイドルファイルは別枠としたい為　シーンチェンジの際に念の為削除
                var cardResource = CardService.GetCardFromId(cardId);
                // Only a slot whose load never finished, and whose card still exists, clears its
                // pending request and resets the unload state of its chibi file. Slots that
                // finished loading keep their character.
                if (isLoading == false && cardResource != null)
                {
                    var path = ChibiCharacterController.GetFileName(MasterUtil.GetCardMaster(cardResource));

                    //セーフティが正しく動作していると、ロードリクエストされていないと思われます。
                    AsyncLoadingManager.Instance.ClearRequest(path, path);
                    MenuResourceManager.Instance.ResetUnloadActiveUnitChibiCharacterFile(path);
                }

            }

            /// <summary>
            /// アニメーションの再生
            /// </summary>
            public void OnClickButton()
            {
                // An empty slot or an empty name list ignores the tap.
                if (controller == null || ActionNameList == null || ActionNameList.Count == 0)
                {
                    return;
                }
                // The integer Random.Range excludes its upper bound, so the index always falls
                // inside the list.
                controller.StartSequence(ActionNameList[UnityEngine.Random.Range(0, ActionNameList.Count)]);
            }
        }
    }
}
