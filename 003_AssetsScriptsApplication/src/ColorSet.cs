/*
 * Plain serializable pairs that tie a key (a color type, a cell type or a background gimmick type)
 * to a color, a sprite, a sprite array or a prefab, so lookup tables can be filled as arrays of
 * these pairs; EffectContainer pairs an effect prefab with a lifetime.
 */
using Assets.Scripts.Application.GameMain;
using System;
using UnityEngine;

namespace Assets.Scripts.Application
{
    [Serializable]
    public class ColorSet
    {
        public ColorType colorType;
        public Color col;
    }

    [Serializable]
    public class ColorSpriteSet
    {
        public ColorType colorType;
        /// <summary>
        /// GetCellSprite in GameMainResourceManager indexes this array, using element 0 unless
        /// another index is passed.
        /// </summary>
        public Sprite[] sprite;
    }

    [Serializable]
    public class CellTypeSpriteSet
    {
        public CellController.CellType cellType;
        public Sprite sprite;
    }

    [Serializable]
    public class CellTypeObjectSet
    {
        public CellController.CellType cellType;
        public GameObject obj;
    }

    [Serializable]
    public class BGGimmickTypeObjectSet
    {
        public BGGimmickType type;
        public GameObject obj;
    }

    [Serializable]
    public class ColorObjectSet
    {
        public ColorType colorType;
        public GameObject obj;
    }

    [Serializable]
    public class TypeObjectSet
    {
        public CellController.CellType type;
        public GameObject obj;
    }

    [Serializable]
    public class EffectContainer
    {
        public GameObject effectPrefab;
        public float lifeTime;
    }
}
