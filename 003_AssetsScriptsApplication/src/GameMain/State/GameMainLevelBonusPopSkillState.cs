/*
 * Turns one board cell into a bonus skill and fires it during the post-clear bonus phase. If a
 * Skill cell already exists, the first one gets a bonus skill. Otherwise a random Default cell is
 * chosen, the turn indicator is charged a tap or time, and that cell becomes a Skill cell. In both
 * paths a trail runs from the turn indicator to the cell, and the cell becomes the only entry in
 * SkillStandBy. The skill animation then plays, and its callback moves to
 * GameMainBonusSkillDoneState and raises "UseBonusSkill" on the root state.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Quanonia;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainLevelBonusPopSkillState : StateMachine
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter(obj);
            // The branch depends on whether any Skill cell is on the board. The existing-Skill
            // path forwards obj unchanged, while the pop path reads it as an int count.
            if (GameMainManager.GetInstance().DiscController.cellList.Any(arg => arg.behaviourType == CellController.CellType.Skill))
            {
                StartCoroutine(TransformSkillRouotine(obj));
            }
            else
            {
                StartCoroutine(PopBonusRoutine(obj));
            }
        }

        IEnumerator TransformSkillRouotine(object obj)
        {
            // First finds a match here because this routine is only started after Any has found a
            // Skill cell.
            var target = GameMainManager.GetInstance().DiscController.cellList.First(arg => arg.behaviourType == CellController.CellType.Skill);

            // Bonus skills come only from the ActiveSkill master rows with these two ids.
            var bonusSkillList = Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Where(
                arg => arg.id == 80000001L ||
                       arg.id == 80000002L).ToArray();
            // Random.Range with int bounds excludes the upper bound. With both rows present the
            // index is therefore 0 or 1.
            var bonusSkill = bonusSkillList[UnityEngine.Random.Range(0, bonusSkillList.Length)];
            
            if (bonusSkill != null)
            {
                var turnIndicator = GameMainManager.GetInstance().StageManager.RemainTurnIndicator;
                Vector3 startPos = turnIndicator.transform.position;
                Vector3 endPos = target.transform.position;

                HermiteParam param = new HermiteParam()
                {
                    targetObject = target.gameObject,
                    start = startPos,
                    duration = 0.4f,
                };

                param.GenerateRandomVec(2f);

                // The callback given to StartRunTrail is what changes the cell: it switches the
                // behaviour to Skill, assigns the bonus skill and sets up the render. The routine
                // waits for the whole trail coroutine, then pauses 0.2 seconds.
                yield return StartCoroutine(
                    GameMainManager.GetInstance().TrailRunner.StartRunTrail(
                        param,
                        () =>
                        {
                            target.ChangeBehaviour(CellController.CellType.Skill);
                            (target.Behaviour as SkillCellBehaviour).InitializeBonusSkill(bonusSkill);

                            target.GetRenderBase<SkillRender>().InitializeBonusSkillRender(bonusSkill.id);
                        },
                        2.5f));
                yield return YieldCache.WaitForSeconds(0.2f);
            }

            // Clearing before enqueueing leaves the target as the single queued skill, so the
            // animation and the following state act on this cell alone.
            GameMainManager.GetInstance().DiscController.SkillStandBy.Clear();
            GameMainManager.GetInstance().DiscController.SkillStandBy.Enqueue(target);
            GameMainManager.GetInstance().
                SkillAnimationController.
                PlayAnimation(
                    (target.Behaviour as SkillCellBehaviour).Skill,
                    () =>
                    {
                        // obj is forwarded untouched on this path, unlike the pop path, which
                        // passes on a decremented count.
                        ChangeState<GameMainBonusSkillDoneState>(obj);
                        GameMainManager.GetInstance().RootState.CallEvent("UseBonusSkill", new StateEventContext() { obj = target });
                    }
                );
        }

        IEnumerator PopBonusRoutine(object obj)
        {
            // obj must be a boxed int holding the remaining bonus count, otherwise the cast throws
            // InvalidCastException.
            int count = (int)obj;
            var list =
                from val in GameMainManager.GetInstance().DiscController.cellList
                where val.behaviourType == CellController.CellType.Default
                select val;

            CellController target = null;

            // Only cells with Default behaviour can receive a bonus. If there are none, target
            // stays null and the routine ends below without playing a skill.
            var arrList = list.ToArray();
            if (arrList.Length > 0)
            {
                // One Default cell is picked at random, with the upper bound excluded, so every
                // index from 0 to Length-1 is possible.
                target = arrList[UnityEngine.Random.Range(0, arrList.Length)];

                        var bonusSkillList = Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Where(
                                arg => arg.id == 80000001L ||
                                       arg.id == 80000002L).ToArray();
                        var bonusSkill = bonusSkillList[UnityEngine.Random.Range(0, bonusSkillList.Length)];

                        if (bonusSkill != null)
                        {

                            var turnIndicator = GameMainManager.GetInstance().StageManager.RemainTurnIndicator;
                            // The bonus is paid for from the remaining limit: tap-limited stages
                            // call DeclineTapAtBonus, and every other limit type calls
                            // DelineTimeAtBonus.
                            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT)
                            {
                                turnIndicator.DeclineTapAtBonus();
                            }
                            else
                            {
                                turnIndicator.DelineTimeAtBonus();
                            }
                            
                            Vector3 startPos = turnIndicator.transform.position;
                            Vector3 endPos = target.transform.position;

                            HermiteParam param = new HermiteParam()
                            {
                                targetObject = target.gameObject,
                                start = startPos,
                                duration = 0.4f,
                            };

                            param.GenerateRandomVec(2f);

                    // As in the other path, the trail callback performs the conversion, and the
                    // routine waits for the trail to finish plus 0.2 seconds.
                    yield return StartCoroutine(
                                GameMainManager.GetInstance().TrailRunner.StartRunTrail(
                                    param,
                                    () =>
                                    {
                                        target.ChangeBehaviour(CellController.CellType.Skill);
                                        (target.Behaviour as SkillCellBehaviour).InitializeBonusSkill(bonusSkill);

                                        target.GetRenderBase<SkillRender>().InitializeBonusSkillRender(bonusSkill.id);
                                    },
                                    2.5f));
                            yield return YieldCache.WaitForSeconds(0.2f);
                        }
                    }

            // One bonus is used per pass. For example, entering with 3 hands 2 on to
            // GameMainBonusSkillDoneState.
            count--;

            // A null target means no Default cell was available. The bonus phase is then closed
            // through the text animation controller, and the decremented count is not passed on.
            if (target == null)
            {
                GameMainManager.GetInstance().TextAnimationController.OnCompleteClearBonus();
                yield break;
            }

            // Same hand-off as in the existing-Skill path: the target becomes the only queued
            // skill before its animation plays.
            GameMainManager.GetInstance().DiscController.SkillStandBy.Clear();
            GameMainManager.GetInstance().DiscController.SkillStandBy.Enqueue(target);
			GameMainManager.GetInstance().
				SkillAnimationController.
				PlayAnimation(
					(target.Behaviour as SkillCellBehaviour).Skill,
					() =>
					{
                        ChangeState<GameMainBonusSkillDoneState>(count);
                        // The event is raised in the animation callback right after the state
                        // change, and it carries the target cell.
                        GameMainManager.GetInstance().RootState.CallEvent("UseBonusSkill", new StateEventContext() { obj = target });
                    }
				);
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
