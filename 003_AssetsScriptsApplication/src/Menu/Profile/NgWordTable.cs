/*
 * A Unity asset holding a word list. ContainsNgWord reports whether any word occurs as a substring
 * of the text, and it returns false when the text or the list is null.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class NgWordTable : ScriptableObject
    {
        [SerializeField]
        private string[] words = new string[0];

        public bool ContainsNgWord(string text)
        {
            return text != null
                && this.words != null
                && this.words.Any(text.Contains);
        }
    }
}
