/*
 * Keeps three bitmask filters (rarity, attribute and type) and mirrors each one in a row of check
 * objects. Button and check arrays share one index scheme: index 0 is the "all" entry on bit 63,
 * and any index i above 0 stands for bit i-1. A click replaces the row's mask with one bit.
 * Choosing an attribute or a type resets the other row to filterDefault, so the two exclude each
 * other.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.UI;
using UnityEngine;

namespace Assets.Scripts.Application.Dialog
{
    public class FilterController : MonoBehaviour
    {
        [SerializeField]
        GameObject[] rarityCheckObj;
        [SerializeField]
        UIButton[] rarityButton;
        [SerializeField]
        GameObject[] attributeCheckObj;
        [SerializeField]
        UIButton[] attributeButton;
        [SerializeField]
        GameObject[] typeCheckObj;
        [SerializeField]
        UIButton[] typeButton;

        /// <summary>
        /// 1L &lt;&lt; 63 equals long.MinValue, which is why filterDefault means "all".
        /// </summary>
        private const int filterAllButtonBit = 63;
        public const long filterDefault = long.MinValue;
        private long filterRarity;
        public long FilterRarity
        {
            get { return filterRarity; }
        }
        private long filterAttribute;
        public long FilterAttribute
        {
            get { return filterAttribute; }
        }
        private long filterType;
        public long FilterType
        {
            get { return filterType; }
        }

        private void Awake()
        {
            ButtonAddListener(rarityButton, OnClickButtonRarity);
            ButtonAddListener(attributeButton, OnClickButtonAttribute);
            ButtonAddListener(typeButton, OnClickButtonType);
        }

        private void ButtonAddListener(UIButton[] buttons, Action<int> onCallback)
        {
            // Button 0 reports 63, and button 3 reports 2, so its mask becomes 1L << 2 = 4.
            foreach (var button in buttons.Select((b, i) => new { b, i = (i == 0 ? filterAllButtonBit : i - 1) }))
            {
                if (button.b != null)
                {
                    button.b.onClick.AddListener(() => onCallback(button.i));
                }
            }
        }

        public void Initialize(long rarity, long attribute, long type)
        {
            filterRarity = rarity;
            filterAttribute = attribute;
            filterType = type;
            UpdateButton(filterRarity, rarityCheckObj);
            // Masking with long.MaxValue clears bit 63, so an "all" attribute lights no attribute
            // check. Type checks stay blank while any attribute bit from 0 to 62 is set.
            UpdateButton(filterAttribute & long.MaxValue, attributeCheckObj);
            UpdateButton(((filterAttribute & long.MaxValue)>0) ? 0 : filterType, typeCheckObj);
        }

        public void OnClickButtonRarity(int rarity)
        {
            filterRarity = OnClickButton(rarity, filterRarity, rarityCheckObj);
        }

        public void OnClickButtonAttribute(int attribute)
        {
            filterAttribute = OnClickButton(attribute, filterAttribute, attributeCheckObj);
            // filterDefault & filterAttribute is nonzero only when attribute is the "all" bit. In
            // that case the type "all" check lights; otherwise every type check is cleared.
            UpdateButton((filterType = filterDefault) & filterAttribute, typeCheckObj);
        }

        public void OnClickButtonType(int type)
        {
            filterType = OnClickButton(type, filterType, typeCheckObj);
            UpdateButton((filterAttribute = filterDefault) & filterType, attributeCheckObj);
        }

        private long OnClickButton(int value, long filterValue, GameObject[] filterObjects)
        {
            // The incoming mask is discarded, so the result is only the clicked bit; a value of 63
            // yields long.MinValue.
            filterValue = 1L << value;
            UpdateButton(filterValue, filterObjects);
            return filterValue;
        }

        private void UpdateButton(long filterValue, GameObject[] filterObjects)
        {
            foreach (var o in filterObjects.Select((o, i) => new {o, i = (i == 0 ? filterAllButtonBit : i - 1)}))
            {
                if (o.o != null)
                {
                    // A check shows when its bit is in the mask; with filterDefault, only index 0
                    // lights.
                    o.o.SetActive((filterValue & (1L << o.i)) != 0);
                }
            }
        }
    }
}
