/*
 * Scene step that plays the encore animation for a puzzle response: Initialize stops the
 * background music, finds the animation controller, runs base initialization, keeps the argument
 * and then sets up the animation; completion is read from the controller.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.EventEncore;
using PlayerResponse = Dorvatro.EncorePuzzle;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class Encore : Base<PlayerResponse>
    {
        protected EncoreAnimationController encoreAnimationController;
        private PlayerResponse encorePuzzle;

        public Encore(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("eventencore");
        }

        public override IEnumerator Initialize(PlayerResponse arg = null)
        {
            Singleton<Cri.Sound>.Instance.StopBgm(false);
            // Found before base initialization; both InitializeAnimation and IsDone dereference
            // this field.
            encoreAnimationController = Object.FindObjectOfType<EncoreAnimationController>();
            yield return base.Initialize(arg);
            encorePuzzle = arg;
            InitializeAnimation();
        }

        public virtual void InitializeAnimation()
        {
            // Two master lookups: the stage id gives the stage, and that stage's encore id gives
            // the encore type, which is passed on with the response's streak.
            Quanonia.EncoreStage masterEncoreStage = MasterUtil.GetEncoreStage(encorePuzzle.encore_stage_id);
            long encoreType = MasterUtil.GetEncoreFromId(masterEncoreStage.encore_id).type;
            encoreAnimationController.InitializeEncoreAnimation(encoreType, encorePuzzle.streak);
        }

        public override bool IsDone()
        {
            return encoreAnimationController.IsDone;
        }
    }
}
