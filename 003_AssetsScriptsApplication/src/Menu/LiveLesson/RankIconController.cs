/*
 * Shows exactly one of five rank icons (S through D) under this object, chosen by setting Rank.
 * The rank-to-icon map is built lazily from the serialized icon fields on first use and reused
 * afterwards. Setting Rank also turns this whole object on or off, depending on whether the new
 * rank has an entry in that map.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson
{
    using System.Collections.Generic;
    using UniRx;
    using UniRx.Toolkit;
    using UnityEngine;
    using static Service.LiveLessonService;

    /// <summary>
    /// クラブの部長服のランクアイコンコントローラークラス
    /// </summary>
    public class RankIconController : MonoBehaviour
    {
        /// <summary>
        /// Rankアイコン 
        /// </summary>
        [Header("Rank Icons")]
        [SerializeField]
        private GameObject rankIconS;

        [SerializeField]
        private GameObject rankIconA;

        [SerializeField]
        private GameObject rankIconB;

        [SerializeField]
        private GameObject rankIconC;

        [SerializeField]
        private GameObject rankIconD;

        /// <summary>
        /// Stays null until RankIconList is first read; after that it holds the same five entries
        /// for the object's lifetime.
        /// </summary>
        private Dictionary<Rank, GameObject> rankIconList;

        private Rank rank;

        public GameObject RankIconS
        {
            get { return this.rankIconS; }
        }

        public GameObject RankIconA
        {
            get { return this.rankIconA; }
        }

        public GameObject RankIconB
        {
            get { return this.rankIconB; }
        }

        public GameObject RankIconC
        {
            get { return this.rankIconC; }
        }

        public GameObject RankIconD
        {
            get { return this.rankIconD; }
        }

        private Dictionary<Rank, GameObject> RankIconList
        {
            get
            {
                if (this.rankIconList != null)
                {
                    return this.rankIconList;
                }

                // The map captures the icon references as they are at first access and is never
                // rebuilt, so it does not follow later reassignment of the serialized fields.
                this.rankIconList = new Dictionary<Rank, GameObject>()
                {
                    { Rank.S, this.RankIconS },
                    { Rank.A, this.RankIconA },
                    { Rank.B, this.RankIconB },
                    { Rank.C, this.RankIconC },
                    { Rank.D, this.RankIconD }
                };

                return this.rankIconList;
            }
        }

        public Rank Rank
        {
            get
            {
                return this.rank;
            }

            set
            {
                this.rank = value;

                // A Rank value that is not one of the five keys deactivates this whole object. The
                // loop below still runs and switches every icon off.
                this.gameObject.SetActive(this.RankIconList.ContainsKey(this.rank));

                foreach (var rankIcon in this.RankIconList)
                {
                    //未設定防止
                    if (rankIcon.Value == null)
                    {
                        // An icon slot left unassigned in the inspector is skipped instead of
                        // throwing, so the other icons still update.
                        continue;
                    }

                    // For example, setting Rank.B activates rankIconB and deactivates the S, A, C
                    // and D icons.
                    rankIcon.Value.SetActive(rankIcon.Key == this.rank);
                }
            }
        }
    }
}
