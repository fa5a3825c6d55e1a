/*
 * A ScriptableObject asset that stores two Inspector-edited lists for vertical text: characters
 * that must not be rotated, and characters paired with a Vector2 offset. Both properties return
 * the stored lists themselves rather than copies, so a caller that adds or removes entries changes
 * this asset's in-memory data.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>
    /// 縦書き時の文字回転設定
    /// <item>回転禁止文字(回転しない)</item>
    /// <item>オフセット設定(オフセットを変更する)</item>
    /// </summary>
    public class RotateTextSettings : ScriptableObject
    {
        /// <summary>
        /// Pairs one character with its offset. Both values are read-only from code and are filled
        /// only through Unity serialization.
        /// </summary>
        [Serializable]
        public class OffsetSetting
        {
            /// <summary>
            /// 対象文字
            /// </summary>
            [SerializeField]
            private char m_character;

            /// <summary>
            /// オフセット
            /// </summary>
            [SerializeField]
            private Vector2 m_offset;

            /// <summary>
            /// 対象文字
            /// </summary>
            public char Character
            {
                get
                {
                    return this.m_character;
                }
            }

            /// <summary>
            /// オフセット
            /// </summary>
            public Vector2 Offset
            {
                get
                {
                    return this.m_offset;
                }
            }
        }

        #region プロパティ

        /// <summary>
        /// 回転禁止文字(回転しない)
        /// </summary>
        [SerializeField]
        private List<char> m_nonRotatableCharacters = new List<char>();

        /// <summary>
        /// オフセット設定(オフセットを変更する)
        /// </summary>
        [SerializeField]
        private List<OffsetSetting> m_offsetCharacters = new List<OffsetSetting>();

        /// <summary>
        /// 回転禁止文字(回転しない)
        /// </summary>
        public List<char> NonRotatableCharacters
        {
            // Returns the same list instance every time, so edits through this property affect
            // every reader of the asset.
            get
            {
                return this.m_nonRotatableCharacters;
            }
        }

        /// <summary>
        /// オフセット設定(オフセットを変更する)
        /// </summary>
        public List<OffsetSetting> OffsetCharacters
        {
            // Also returns the live list, so entries can be added or removed through it.
            get
            {
                return this.m_offsetCharacters;
            }
        }

        #endregion
    }
}
