/*
 * Shows the active unit's chibi characters. Initialize clears anything shown before, then starts a
 * coroutine that walks the unit's five card slots and parents each loaded character under the
 * place with the same index. The characters list and the loading handle are shared with Cleanup,
 * which stops a running load and destroys what was made. This lets Initialize be called again at
 * any time.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.Service;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage.ChibiCharacterStage
{
    /// <summary>
    /// The chapter list's stage, where the chibi characters of the active unit's cards stand, one
    /// on each place in unit order; empty slots leave their place empty.
    /// </summary>
    public class ChibiCharacterStageController : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> places;

        private readonly List<ChibiCharacterController> characters = new List<ChibiCharacterController>();

        private Coroutine loading;

        public void Initialize(Dorvatro.Unit unit)
        {
            // Cleanup runs first, so a second call stops the earlier load and removes its
            // characters before new ones arrive.
            Cleanup();
            if (unit == null)
            {
                return;
            }

            // The order of this array fixes the place order: slot i goes to places[i].
            var cardIds = new[] { unit.card_id_1, unit.card_id_2, unit.card_id_3, unit.card_id_4, unit.card_id_5 };
            loading = StartCoroutine(Load(cardIds));
        }

        private System.Collections.IEnumerator Load(long[] userCardIds)
        {
            // The loop stops at the shorter of the slots and the places. With three places, slots
            // 4 and 5 are never shown.
            for (var i = 0; i < userCardIds.Length && i < places.Count; i++)
            {
                // An id of 0 skips the lookup entirely.
                var userCard = userCardIds[i] != 0 ? UserService.GetCard(userCardIds[i]) : null;
                if (userCard == null)
                {
                    continue;
                }

                var place = places[i];
                // Each creation is awaited before the next slot starts, so characters are added in
                // slot order. A null result leaves the place empty.
                yield return ChibiCharacterController.CreateCharacter(MasterUtil.GetCardMaster(userCard), character =>
                {
                    if (character == null)
                    {
                        return;
                    }
                    character.transform.SetParent(place, false);
                    characters.Add(character);
                });
            }
            // The handle is cleared once the load finishes, so a later Cleanup does not try to
            // stop a finished coroutine.
            loading = null;
        }

        public void Cleanup()
        {
            if (loading != null)
            {
                StopCoroutine(loading);
                loading = null;
            }
            foreach (var character in characters)
            {
                // Unity's bool test skips characters whose objects were already destroyed
                // elsewhere.
                if (character)
                {
                    Destroy(character.gameObject);
                }
            }
            characters.Clear();
        }
    }
}
