/*
 * Places card thumbnails into a fixed set of slot transforms configured in the inspector. Set
 * clears every slot and then adds one thumbnail per card id of a unit, pairing the nth card id
 * with the nth slot. Add can also replace the thumbnail in a single slot. Each add first releases
 * and detaches whatever the slot held. New thumbnails are built with the scene-wide texture maker
 * taken from LiveLessonSceneManager.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public class UnitSlotController : MonoBehaviour
    {
        [SerializeField]
        private List<RectTransform>? slots;

        [SerializeField]
        private CardThumbnailBaseController.ThumbnailType thumbnailType;

        /// <summary>
        ///     <para>編成のスロットです。</para>
        /// </summary>
        public List<RectTransform>? Slots => slots;

        public CardThumbnailBaseController.ThumbnailType ThumbnailType => thumbnailType;

        /// <summary>
        ///     <para>カードサムネイルを追加します。</para>
        /// </summary>
        /// <param name="card">追加するサムネイルとしたカードです。</param>
        /// <param name="index"><see cref="Slots"/> で取得できる配列のインデックスです。</param>
        /// <returns>追加したプレハブのコントローラーです。</returns>
        public CardThumbnailBaseController? Add(Card? card, int index)
        {
            // Missing slots, or a card id that resolved to no card, produce no thumbnail, and the
            // caller receives null.
            if (Slots == null || card == null)
            {
                return null;
            }

            // Out-of-range positions are ignored rather than thrown, which lets Set pass more card
            // ids than there are slots.
            if (index < 0 || index >= Slots.Count)
            {
                return null;
            }

            // The old thumbnail is released before the new one is parented under the same slot, so
            // repeated adds to one slot do not stack thumbnails.
            Cleanup(index);
            return Util.CardThumbnailUtil.Create(card, ThumbnailType, LiveLessonSceneManager.TextureMaker, Slots[index]);
        }

        /// <summary>
        ///     <para>カードサムネイルを追加します。</para>
        /// </summary>
        /// <param name="userCardId">追加するサムネイルとしたカードのユーザーカードIDです。</param>
        /// <param name="index"><see cref="Slots"/> で取得できる配列のインデックスです。</param>
        /// <returns>追加したプレハブのコントローラーです。</returns>
        public CardThumbnailBaseController? Add(long userCardId, int index) => Add(CardService.GetCardFromId(userCardId), index);

        /// <summary>
        ///     <para>カードサムネイルを設定します。</para>
        ///     <para>元々表示してあったカードサムネイルはクリアされます。</para>
        /// </summary>
        /// <param name="unit">設定するサムネイルの部隊です。</param>
        /// <returns>追加した各プレハブのコントローラーのリストです。</returns>
        public List<CardThumbnailBaseController>? Set(Unit? unit)
        {
            if (unit == null)
            {
                return null;
            }

            // Clearing first removes thumbnails from slots the new unit leaves empty, for example
            // a unit with 3 cards shown after one with 5.
            Clear();

            var list = new List<CardThumbnailBaseController>();
            var ids = UnitService.GetUnitCardIdList(unit);
            // Positions follow the order of GetUnitCardIdList. With 5 slots and 6 ids, the sixth
            // Add returns null and is left out of the result, so the returned list can be shorter
            // than the id list.
            foreach (var item in ids.Select((cardId, index) => new { cardId, index }))
            {
                var controller = Add(item.cardId, item.index);
                if (controller != null)
                {
                    list.Add(controller);
                }
            }

            return list;
        }

        /// <summary>
        ///     <para>カードサムネイルを設定します。</para>
        /// </summary>
        /// <param name="units">設定するサムネイルの部隊リストです。</param>
        /// <param name="activeUnitIndex">設定する部隊リストから選択する部隊のインデックスです。</param>
        /// <returns>追加した各プレハブのコントローラーのリストです。</returns>
        public List<CardThumbnailBaseController>? Set(List<Unit> units, long activeUnitIndex)
        {
            // activeUnitIndex is matched against each unit's idx field, not used as a list
            // position. No match returns null and leaves the current thumbnails untouched.
            var unit = units.FirstOrDefault(u => u.idx == activeUnitIndex);
            if (unit == null)
            {
                return null;
            }

            return Set(unit);
        }

        /// <summary>
        ///     <para>すべてのカードサムネイルを消去します。</para>
        /// </summary>
        public void Clear()
        {
            if (Slots == null)
            {
                return;
            }

            foreach (var slot in Slots)
            {
                Cleanup(slot);
            }
        }

        private void Cleanup(int index)
        {
            if (Slots == null)
            {
                return;
            }

            if (index < 0 || index >= Slots.Count)
            {
                return;
            }

            Cleanup(Slots[index]);
        }

        private static void Cleanup(RectTransform slot)
        {
            // This comparison uses Unity's overloaded equality, so slots whose objects were
            // destroyed are skipped as well.
            if (slot == null)
            {
                return;
            }

            // Release runs while the thumbnail is still a child of the slot; DetachChildren then
            // unparents anything left under the slot.
            Util.CardThumbnailUtil.Release(slot);
            slot.DetachChildren();
        }
    }
}
