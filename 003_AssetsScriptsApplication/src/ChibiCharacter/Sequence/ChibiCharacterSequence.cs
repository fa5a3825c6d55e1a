using System;
using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter.Sequence.Command;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence
{
    /// <summary>
    /// A named list of commands for a chibi character, kept as an asset and decoded by
    /// ChibiCharacterSequenceDecode.
    /// </summary>
    public class ChibiCharacterSequence : ScriptableObject
    {
        [Serializable]
        public class SequenceCommand
        {
            public CommandType commandType;
            public List<string> Args = new List<string>();
        }

        public List<SequenceCommand> dataList = new List<SequenceCommand>();
    }
}
