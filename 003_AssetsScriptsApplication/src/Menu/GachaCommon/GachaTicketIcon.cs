/*
 * Looks up a sprite by id through its exact asset name, and falls back to a default sprite when
 * none matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaCommon
{
    public class GachaTicketIcon : ScriptableObject
    {
        [SerializeField] private Sprite defaultSprite;
        [SerializeField] private List<Sprite> sprites;


        public Sprite FindOrDefault(long id)
        {
            return this.Find(id) ?? this.defaultSprite;
        }


        public Sprite Find(long id)
        {
            return this.sprites.Find(s =>
            {
                // Id 123 gives the name 5200000123: a fixed prefix, then the id zero-padded to
                // eight digits.
                return s.name == $"{52:D2}{id:D8}";
            });
        }
    }

}
