/*
 * Picks one of four cell prefabs (first, second, third, or any other place) from a ranked user's
 * rank number, instantiates it under a given parent, and returns the cell's
 * ScoreRankingUserController. The four serialized prefab fields are gathered lazily into one
 * rank-keyed dictionary, which serves both the lookup in CreateInstance and the Prefabs list given
 * to the base class. Null comes back when the model is missing, when instantiation yields nothing,
 * or when the instance has no controller; in the last case the instance is destroyed first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking
{
    /// <summary>
    /// ランキングCell Prefabコンテナ
    /// </summary>
    public class ScoreRankingPrefabContainer : Assets.Scripts.Application.Menu.LiveLesson.Base.PrefabContainerBase
    {
        #region UnityPrefab

        /// <summary>
        /// 1位 Prefab
        /// </summary>
        [SerializeField]
        private ScoreRankingUserController rank1stPrefab;

        /// <summary>
        /// 2位 Prefab
        /// </summary>
        [SerializeField]
        private ScoreRankingUserController rank2ndPrefab;

        /// <summary>
        /// 3位 Prefab
        /// </summary>
        [SerializeField]
        private ScoreRankingUserController rank3rdPrefab;

        /// <summary>
        /// 4位以下 Prefab
        /// </summary>
        [SerializeField]
        private ScoreRankingUserController rankOtherPrefab;

        #endregion

        /// <summary>
        /// 順位
        /// </summary>
        public enum Rank
        {
            /// <summary>1位</summary>
            Rank1st,

            /// <summary>2位</summary>
            Rank2nd,

            /// <summary>3位</summary>
            Rank3rd,

            /// <summary>4位以下</summary>
            RankOther
        }

        #region プロパティ

        /// <summary>
        /// 1位 Prefab
        /// </summary>
        public ScoreRankingUserController Rank1stPrefab
        {
            get { return this.rank1stPrefab; }
        }

        /// <summary>
        /// 2位 Prefab
        /// </summary>
        public ScoreRankingUserController Rank2ndPrefab
        {
            get { return this.rank2ndPrefab; }
        }

        /// <summary>
        /// 3位 Prefab
        /// </summary>
        public ScoreRankingUserController Rank3rdPrefab
        {
            get { return this.rank3rdPrefab; }
        }

        /// <summary>
        /// 4位以下 Prefab
        /// </summary>
        public ScoreRankingUserController RankOtherPrefab
        {
            get { return this.rankOtherPrefab; }
        }

        /// <summary>
        /// ランキングCell Prefab
        /// </summary>
        private Dictionary<Rank, GameObject> RankPrefabs
        {
            get
            {
                if (this.rankPrefabs != null)
                {
                    return this.rankPrefabs;
                }

                // Built once and cached, so all four serialized fields must be assigned before the
                // first read, because .gameObject is read on each of them; later changes to those
                // fields are not picked up.
                this.rankPrefabs = new Dictionary<Rank, GameObject>()
                {
                    { Rank.Rank1st, this.Rank1stPrefab.gameObject },
                    { Rank.Rank2nd, this.Rank2ndPrefab.gameObject },
                    { Rank.Rank3rd, this.Rank3rdPrefab.gameObject },
                    { Rank.RankOther, this.RankOtherPrefab.gameObject }
                };

                return this.rankPrefabs;
            }
        }
        /// <summary>
        /// Cache behind RankPrefabs; it stays null until RankPrefabs is first read.
        /// </summary>
        private Dictionary<Rank, GameObject> rankPrefabs;

        /// <summary>
        /// Prefabリスト
        /// </summary>
        protected override IEnumerable<GameObject> Prefabs
        {
            // Exposes the same cached prefabs to the base class, so this also fills the cache.
            get { return this.RankPrefabs.Values; }
        }

        #endregion

        /// <summary>
        /// インスタンスも生成する
        /// </summary>
        /// <param name="userModel">ユーザーデータ</param>
        /// <param name="parent">生成PrefabのParent</param>
        /// <returns>ランキングCellController</returns>
        public ScoreRankingUserController CreateInstance(ScoreRankingUserModel userModel, Transform parent)
        {
            // ランキングデータが不正の場合は、Nullを返却する
            if (userModel == null)
            {
                return null;
            }

            Rank rank;
            // Only ranks 1 to 3 get their own prefab; for example, rank 7, 0 or a negative value
            // all fall to RankOther.
            switch (userModel.Rank)
            {
                case 1L:
                    rank = Rank.Rank1st;
                    break;
                case 2L:
                    rank = Rank.Rank2nd;
                    break;
                case 3L:
                    rank = Rank.Rank3rd;
                    break;
                default:
                    rank = Rank.RankOther;
                    break;
            }

            GameObject prefab;
            // Every Rank member is a key in the dictionary, so this branch only guards the lookup.
            if (!this.RankPrefabs.TryGetValue(rank, out prefab))
            {
                return null;
            }

            // Calls the base class's GameObject overload, not this method.
            var scoreRankingPrefabInstance = this.CreateInstance(prefab, parent);
            if (scoreRankingPrefabInstance == null)
            {
                return null;
            }

            // GetComponentInChildren also checks the instance's root, so the controller may sit on
            // the root or on a descendant.
            var scoreRankingUserController = scoreRankingPrefabInstance.GetComponentInChildren<ScoreRankingUserController>();
            if (scoreRankingUserController == null)
            {
                // The caller gets only null, so the instance is handed to DestroyInstance here
                // rather than being left under parent with no reference to it.
                DestroyInstance(scoreRankingPrefabInstance);
                return null;
            }
            return scoreRankingUserController;
        }
    }
}
