/*
 * Tutorial voice lists built from the VOICE cue constants. Range takes every TUTORIAL cue whose
 * value lies between a start and an end, and puts any extra cues in front. Voice wraps such a list
 * and hands out ids by index, remembering the last index for NextVoiceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    public class Voice
    {
        /// <summary>
        /// The cue indices of the TUTORIAL voices, sorted by value, the ascending order Range
        /// relies on.
        /// </summary>
        public readonly static List<int> List = typeof(VOICE).GetFields().Where(f => f.Name.StartsWith("TUTORIAL")).Select(f => (int)f.GetValue(null)).OrderBy(v => v).ToList();
        public readonly static RangeData Home01 = new RangeData(VOICE.TUTORIAL0001, VOICE.TUTORIAL0006);
        public readonly static RangeData LiveLesson01 = new RangeData(VOICE.TUTORIAL0007, VOICE.TUTORIAL0014);
        public readonly static RangeData PuzzleResult = new RangeData(VOICE.TUTORIAL0066, VOICE.TUTORIAL0068);
        public readonly static RangeData LiveLesson02 = new RangeData(VOICE.TUTORIAL0049, VOICE.TUTORIAL0050);
        public readonly static RangeData Gacha = new RangeData(VOICE.TUTORIAL0051, VOICE.TUTORIAL0053);
        public readonly static RangeData GachaResult = new RangeData(VOICE.TUTORIAL0054, VOICE.TUTORIAL0055);
        public readonly static RangeData MemberTop = new RangeData(VOICE.TUTORIAL0056, VOICE.TUTORIAL0057);
        public readonly static RangeData MemberEdit = new RangeData(VOICE.TUTORIAL0058, VOICE.TUTORIAL0065);

        public readonly static RangeData Training01 = new RangeData(VOICE.TUTORIAL0206, VOICE.TUTORIAL0213);
        public readonly static RangeData Training02 = new RangeData(VOICE.TUTORIAL0214, VOICE.TUTORIAL0219);
        public readonly static RangeData Training03 = new RangeData(VOICE.TUTORIAL0220, VOICE.TUTORIAL0223);
        public readonly static RangeData Appointment = new RangeData(VOICE.TUTORIAL0225, VOICE.TUTORIAL0232, VOICE.TUTORIAL0170);
        public readonly static RangeData Awakening = new RangeData(VOICE.TUTORIAL0234, VOICE.TUTORIAL0260, VOICE.TUTORIAL0170);

        /// <summary>
        /// Voice ranges keyed by puzzle number. CreatePuzzle returns null for any key not listed
        /// here.
        /// </summary>
        private readonly static Dictionary<int, RangeData> puzzle = new Dictionary<int, RangeData>()
		{
			{ 2, new RangeData(VOICE.TUTORIAL0015, VOICE.TUTORIAL0031) },
            { 3, new RangeData(VOICE.TUTORIAL0032, VOICE.TUTORIAL0048, VOICE.TUTORIAL0170) },
			{ 4, new RangeData(VOICE.TUTORIAL0069, VOICE.TUTORIAL0081) },
			{ 5, new RangeData(VOICE.TUTORIAL0082, VOICE.TUTORIAL0100) },
			{ 6, new RangeData(VOICE.TUTORIAL0101, VOICE.TUTORIAL0117) },
			{ 7, new RangeData(VOICE.TUTORIAL0118, VOICE.TUTORIAL0129) },
            { 8, new RangeData(VOICE.TUTORIAL0130, VOICE.TUTORIAL0139) },
			{ 9, new RangeData(VOICE.TUTORIAL0140, VOICE.TUTORIAL0149) },
			{ 10, new RangeData(VOICE.TUTORIAL0151, VOICE.TUTORIAL0159, VOICE.TUTORIAL0082) },
			{ 11, new RangeData(VOICE.TUTORIAL0161, VOICE.TUTORIAL0169, VOICE.TUTORIAL0082) },
            { 12, new RangeData(VOICE.TUTORIAL0170, VOICE.TUTORIAL0195) },
            { 13, new RangeData(VOICE.TUTORIAL0196, VOICE.TUTORIAL0205) },

        };
        public static Voice Create(RangeData data)
        {
            return new Voice(Range(data));
        }
        public static Voice CreatePuzzle(int key)
        {
            if (puzzle.ContainsKey(key)) return Create(puzzle[key]);
            else return null;
        }

        /// <summary>
        /// Relies on List being sorted. SkipWhile drops the values below start and TakeWhile stops
        /// at the first value above end, so the inclusive range is kept. For Appointment, the extra
        /// TUTORIAL0170 comes first and is followed by TUTORIAL0225 to TUTORIAL0232.
        /// </summary>
        public static List<int> Range(RangeData data)
		{
			var list = List.SkipWhile(v => v < data.start).TakeWhile(v => v <= data.end).ToList();
			// ins is empty, not null, when RangeData is built without extra ids, and then nothing
			// is inserted.
			if (data.ins != null)
				list.InsertRange(0, data.ins);
			return list;
		}
        
        
        private readonly List<int> innerList;
		private int currentIndex;

		public Voice(List<int> list)
        {
            innerList = list;
			// Starting at -1 makes the first NextVoiceId return index 0.
			currentIndex = -1;
        }

		/// <summary>
		/// Remembers the index on success so that NextVoiceId continues from it. An index past the
		/// end logs an error and returns -1, which callers such as NavigatorLoop treat as no voice.
		/// </summary>
		public int GetVoiceId(int index)
		{
			if (index < innerList.Count)
			{
				currentIndex = index;
				return (int)innerList[index];
			}
			else
			{
				Debug.LogErrorFormat("index out of range {0}/{1}.", index, innerList.Count - 1);
				return -1;
			}
		}
		public int NextVoiceId()
		{
			return GetVoiceId(currentIndex + 1);
		}

		/// <summary>
		/// start and end are inclusive cue values, not list positions.
		/// </summary>
		public struct RangeData
		{
			public readonly int start, end;
			public readonly int[] ins;
            public RangeData(int s, int e, params int[] ins)
            {
                this.start = s;
                this.end = e;
                this.ins = ins;
            }
        }
	}
}
