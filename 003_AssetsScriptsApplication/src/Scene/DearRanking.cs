/*
 * Opens the ranking scene for one member and season, with DearRankingArg carrying that pair. When
 * no argument is given, Initialize fills in the user's oshimen and the current season. It then
 * validates the pair and hands it to the scene manager before starting the scene. Destroy ends the
 * manager's scene before the base teardown, and IsDone defers to the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.DearRanking;

namespace Assets.Scripts.Application.Scene
{
    public class DearRankingArg
    {
        public readonly long memberId;
        public readonly Quanonia.Season season;

        public DearRankingArg(long memberId, Quanonia.Season season)
        {
            this.memberId = memberId;
            this.season = season;
        }
    }

    public class DearRanking : Base<DearRankingArg>
    {
        public DearRanking(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("dearranking");
        }

        public override IEnumerator Initialize(DearRankingArg arg)
        {
            yield return base.Initialize(arg);

            // The BGM starts before validation, so it plays even when the scene is not started.
            DesignPattern.Singleton<Cri.Sound>.Instance.Play(new Cri.Sound.PlayInfoBgm(1), false);

            if (arg == null)
            {
                arg = new DearRankingArg(UserService.User.oshimen_id, MasterUtil.GetCurrentSeason(AppTimeUtil.Now));
            }

            // A zero member ID or a null season logs an error and ends the coroutine without
            // setting up or starting the scene.
            if (arg.memberId == 0)
            {
                UnityEngine.Debug.LogError("member id is empty");
                yield break;
            }

            if (arg.season == null)
            {
                UnityEngine.Debug.LogError("season is null");
                yield break;
            }

            DearRankingSceneManager.Instance.Setup(arg);
            DearRankingSceneManager.Instance.StartScene(this);
        }

        public override IEnumerator Destroy()
        {
            yield return DearRankingSceneManager.Instance.EndScene();
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return DearRankingSceneManager.Instance.IsDone;
        }
    }
}
