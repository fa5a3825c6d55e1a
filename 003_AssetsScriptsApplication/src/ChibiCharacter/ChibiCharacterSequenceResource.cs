using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter.Sequence;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter
{
    /// <summary>
    /// What one personality's sequence bundle holds: its sequences, effect prefabs and animation
    /// JSONs, handed to each character created with that personality.
    /// </summary>
    public class ChibiCharacterSequenceResource : MonoBehaviour
    {
        public List<ChibiCharacterSequence> SequenceResourceList = new List<ChibiCharacterSequence>();
        public List<GameObject> EffectResourceList = new List<GameObject>();
        public TextAsset[] AnimationJsons;
    }
}
