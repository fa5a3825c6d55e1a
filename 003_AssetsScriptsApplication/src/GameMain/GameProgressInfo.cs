/*
 * Holds the per-play progress counters of a puzzle stage: round, score, chests, skill uses,
 * remaining taps or time, per-slot poke counts, removed-gimmick counts per cell type, and the turn
 * counters for ameba, count-down and minus-trap effects. Nearly every member is a plain get/set
 * pair over a field, so other code reads and writes the state directly. Two parts do work: the
 * gimmick-count lookups create a zero entry on first read, and RemainCount picks taps or whole
 * seconds from the stage's current limit type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    [System.Serializable]
    public class GameProgressInfo
    {
        /// <summary>
        /// Fields marked SerializeField are stored by Unity even though private; remainTapCount,
        /// remainTime, useSkillCountDict and the ameba and turn fields have no such mark, so Unity
        /// does not serialize them.
        /// </summary>
        [SerializeField]
        private int roundIndex;
        [SerializeField]
        private int score;
        [SerializeField]
        private int chestCount;
        [SerializeField]
        private int useSkillCount;
        
        private int remainTapCount;
        private float remainTime;

        /// <summary>
        /// Starts with five zeroed slots; the setter can swap in an array of another length.
        /// </summary>
        [SerializeField]
        private int[] pokeCount = new int[5];

        private Dictionary<long, int> useSkillCountDict = new Dictionary<long, int>();

        [SerializeField]
        private Dictionary<CellController.CellType, int> removeGimmickCount =
            new Dictionary<CellController.CellType, int>();

        private bool amebaDeleted = false;

        private int stopAmebaTurn = 0;

        private int stopCountDownTurn = 0;

        private int stopMinusTrapTurn = 0;

        public int RoundIndex
        {
            get { return roundIndex; }
            set { roundIndex = value; }
        }

        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public int ChestCount
        {
            get { return chestCount; }
            set { chestCount = value; }
        }

        public int[] PokeCount
        {
            get { return pokeCount; }
            set { pokeCount = value; }
        }

        /// <summary>
        /// There is no setter, so callers change entries in the dictionary in place.
        /// </summary>
        public Dictionary<long, int> UseSkillCountDict
        {
            get { return useSkillCountDict; }
        }

        public Dictionary<CellController.CellType, int> RemoveGimmickCount
        {
            get { return removeGimmickCount; }
            set { removeGimmickCount = value; }
        }

        /// <summary>
        /// Reading a type that has no entry yet adds it with 0, so a read also changes the
        /// dictionary and later direct indexing of that type will not fail.
        /// </summary>
        public int GetRemoveGimmickCount(CellController.CellType type)
        {
            if (removeGimmickCount.ContainsKey(type) == false)
            {
                removeGimmickCount.Add(type, 0);
            }
            return removeGimmickCount[type];
        }

        /// <summary>
        /// Behaves the same as GetRemoveGimmickCount, including adding a zero entry for an unseen
        /// type.
        /// </summary>
        public int GetRemoveGimmickCountFromType(CellController.CellType type)
        {
            if (removeGimmickCount.ContainsKey(type) == false)
            {
                removeGimmickCount.Add(type, 0);
            }
            return removeGimmickCount[type];
        }
        public int UseSkillCount
        {
            get { return useSkillCount; }
            set { useSkillCount = value; }
        }

        public int RemainTapCount
        {
            get { return remainTapCount; }
            set { remainTapCount = value; }
        }

        public float RemainTime
        {
            get { return remainTime; }
            set { remainTime = value; }
        }

        /// <summary>
        /// On a POKECOUNT stage this gives the remaining taps; otherwise it floors the remaining
        /// time, so 12.7 seconds reads as 12.
        /// </summary>
        public int RemainCount
        {
            get { return GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT ? remainTapCount : Mathf.FloorToInt(remainTime); }
        }

        public bool AmebaDeleted
        {
            get { return amebaDeleted; }
            set { amebaDeleted = value; }
        }

        public int StopAmebaTurn
        {
            get { return stopAmebaTurn; }
            set { stopAmebaTurn = value; }
        }

        public int StopCountDownTurn
        {
            get { return stopCountDownTurn; }
            set { stopCountDownTurn = value; }
        }

        public int StopMinusTrapTurn
        {
            get { return stopMinusTrapTurn; }
            set { stopMinusTrapTurn = value; }
        }
    }

}
