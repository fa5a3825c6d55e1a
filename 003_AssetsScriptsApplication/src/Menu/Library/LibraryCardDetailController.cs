using System;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Dorvatro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Library
{
    /// <summary>
    /// A library card opened from the list: its picture, name and how many of it can be bought
    /// back. Buying back goes through the re-available dialog; closing hands the card's book, as
    /// it then stands, back to the list.
    /// </summary>
    public class LibraryCardDetailController : ControllerBase
    {
        [SerializeField] Transform thumbnailParent;
        [SerializeField] Text nameText;
        [SerializeField] Text availableText;
        [SerializeField] UIButton reAvailableButton;
        [SerializeField] UIButton closeButton;
        [SerializeField] LibraryReAvailableDialogController reAvailableDialogController;

        CardThumbnailBaseController thumbnail;
        Card card;
        Book book;
        Action<Book> returnBook;

        protected override void OnInitailize()
        {
            base.OnInitailize();
            gameObject.SetActive(false);
            reAvailableDialogController.Initialize();
            reAvailableButton.onClick.AddListener(OpenReAvailable);
            closeButton.onClick.AddListener(Close);
        }

        public void Open(Card card, Book book, Action<Book> returnBook)
        {
            this.card = card;
            this.book = book;
            this.returnBook = returnBook;

            if (thumbnail == null)
            {
                thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);
                thumbnail.SetTextureMaker(LibrarySceneManager.Instance.TexMaker);
                thumbnail.IconType = ThumbnailIconController.ThumbnailType.Liblary;
                thumbnail.transform.SetParent(thumbnailParent, false);
            }
            thumbnail.SetCardData(card, null, icon => icon.EnableAvailable(false, 0));
            nameText.text = MasterUtil.GetCardMaster(card).name;
            UpdateAvailable();
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Sold copies not yet bought back, e.g. sell 3 and buy_back 1 leave 2; the button shows only
        /// while some are left.
        /// </summary>
        void UpdateAvailable()
        {
            long available = book.sell - book.buy_back;
            availableText.text = available.ToString();
            reAvailableButton.gameObject.SetActive(available > 0);
        }

        void OpenReAvailable()
        {
            reAvailableDialogController.StartController(card, confirm =>
            {
                if (confirm)
                {
                    book = BookService.GetBookCardFromCardId(card.card_id) ?? book;
                    UpdateAvailable();
                }
            });
        }

        void Close()
        {
            gameObject.SetActive(false);
            if (returnBook != null)
            {
                returnBook(book);
            }
        }

        public void EndController()
        {
            gameObject.SetActive(false);
            if (thumbnail != null)
            {
                thumbnail.Release();
                thumbnail = null;
            }
        }
    }
}
