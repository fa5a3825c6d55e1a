/*
 * Shows one rarity group of cards as a heading with the rarity value and a grid of cards that
 * cannot be pressed. InitializeList activates the object and gives the list its texture maker
 * before initializing it. It then sets the callback that disables each thumbnail's button, fills
 * the list with the name shown under each card, and finally sets its own height from the list's
 * scaled height. DeleateList releases the thumbnails again.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using static Assets.Scripts.Application.Dialog.SortFilterDialog;

namespace Assets.Scripts.Application.Menu.Member
{
    public class CardRarityGroupController : ControllerBase
    {
        [SerializeField]
        Text rarityText;

        [SerializeField]
        Common.CardListController listWindow;

        [SerializeField]
        RectTransform rect;

        [SerializeField]
        RectTransform listRect;

        LocalizedString localizeText = default(LocalizedString);

        public void InitializeList(long rarity, System.Collections.Generic.List<Dorvatro.Card> cardList)
        {
            gameObject.SetActive(true);

            // レアリティ表示
            this.localizeText = "LabelRarity";
            // The localized text is used as a format string, with the rarity value as its first
            // argument.
            rarityText.text = string.Format((string)this.localizeText, rarity);

            // テクスチャメーカーの設定用処理
            listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);

            listWindow.Initialize();

            // The list passes this callback to SetCardData for every thumbnail it creates inside
            // Active, so it has to be assigned before Active runs.
            listWindow.OnSetCardThumbnailCallBack = delegate (CardThumbnailBaseController thumbnail)
            {
                thumbnail.EnableButton(false);
            };

            listWindow.Active(cardList, ThumbnailIconController.ThumbnailType.Member, SortType.LabelMemberNameOrder, CardThumbnailBaseController.ThumbnailType.Character);

            Vector2 sizeDelta = this.rect.sizeDelta;
            // This is read after Active has filled the list. The group takes the list's height
            // times its vertical scale; for example, a height of 400 at scale 0.5 gives 200.
            sizeDelta.y = this.listRect.sizeDelta.y * this.listRect.localScale.y;
            this.rect.sizeDelta = sizeDelta;
        }

        public void DeleateList()
        {
            listWindow.Deacitve();
        }
    }
}
