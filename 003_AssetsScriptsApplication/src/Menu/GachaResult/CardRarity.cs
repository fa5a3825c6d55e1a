/*
 * Shows a card's rarity as a row of star objects, one active per rarity point.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaResult
{
    public class CardRarity : MonoBehaviour
    {
        [SerializeField] private GameObject[] stars = new GameObject[5];


        public void UpdateUI(long rarity)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                // Rarity 3 activates the first three stars and hides the rest.
                stars[i].SetActive(i + 1 <= rarity);
            }
        }


    }
}
