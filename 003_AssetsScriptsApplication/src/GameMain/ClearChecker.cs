/*
 * Decides whether one mission is cleared by converting its integer mission_type to MissionType and
 * dispatching to a checker. Each checker reads a counter from the GameMainManager singleton and
 * compares it with mission_value. Most checks only read state, but the chain and combo checks also
 * toggle the mission board entry's check mark when they pass, so calling CheckClear can change the
 * UI.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class ClearChecker : MonoBehaviour
    {
        public bool CheckClear(Quanonia.Mission mission)
        {
            //ここは普通にmission.mission.typeでごりごり分けてくしかない？微妙だ
            var missionType = (MissionType) System.Enum.ToObject(typeof (MissionType), mission.mission_type);
            switch (missionType)
            {
                case MissionType.REACHSCORE:
                    return this.CheckReachScore(mission);

                case MissionType.REMOVERED:
                case MissionType.REMOVEGREEN:
                case MissionType.REMOVEBLUE:
                case MissionType.REMOVEYELLOW:
                case MissionType.REMOVEPURPLE:
                    return this.CheckTargetPoke(mission);

                case MissionType.CHAIN:
                    return this.CheckChain(mission);

                case MissionType.REMOVEAMEBA:
                    return this.CheckRemoveAmeba(mission);

                case MissionType.GETCHEST:
                    return this.CheckGetChest(mission);

                case MissionType.REACHCOMBO:
                    return this.CheckReachCombo(mission);

                case MissionType.USESKILL:
                    return this.CheckUseSkill(mission);

                case MissionType.REMOVEGIMMICK_NO:
                case MissionType.REMOVEGIMMICK_DEFAULT:
                case MissionType.REMOVEGIMMICK_OBSTACLE:
                case MissionType.REMOVEGIMMICK_LOCK:
                case MissionType.REMOVEGIMMICK_BLOCK:
                case MissionType.REMOVEGIMMICK_AMEBA:
                case MissionType.REMOVEGIMMICK_CHEST:
                case MissionType.REMOVEGIMMICK_HOLE:
                case MissionType.REMOVEGIMMICK_SKILL:
                case MissionType.REMOVEGIMMICK_COUNTDOWN:
                case MissionType.REMOVEGIMMICK_SPECIAL:
                case MissionType.REMOVEGIMMICK_TRAP:
                case MissionType.REMOVEGIMMICK_BARRIER:
                case MissionType.REMOVEGIMMICK_SOLIDAMEBA:
                case MissionType.REMOVEGIMMICK_BELL:
                case MissionType.REMOVEGIMMICK_GATE:
                case MissionType.REMOVEGIMMICK_JUMPINGOBSTACLE:
                    return this.CheckRemoveGimmick(mission);

                // Enum.ToObject accepts integers with no named member, so such values also end
                // here and count as not cleared, as do any named types without a case.
                default:
                    return false;
            }
        }

        private bool CheckReachScore(Quanonia.Mission mission)
        {
            // Clear once the running score reaches the target. With a score of 5000 and
            // mission_value 5000, the result is true.
            return GameMainManager.GetInstance().StageManager.GameProgress.Score >= mission.mission_value;
        }

        private bool CheckTargetPoke(Quanonia.Mission mission)
        {
            //クリアしたかチェックする
            //本当はもっと抽象的に書きたいけどもMissionTypeをintで表せないことと
            //ポケのタイプは5種と決まってるから愚直に書く
            GameProgressInfo gameProgress = GameMainManager.GetInstance().StageManager.GameProgress;
            //PokeCountの番号はMissionTypeのそれから-2する
            //↑の理屈でハードコーディングになってるから今後もバグの児になりそうだけどもこれしか思いつかない
            var pokeCountTableIndex = (int) mission.mission_type - 2;
            // With 25 pokes of the mission's color removed and mission_value 20, the mission is
            // cleared.
            return gameProgress.PokeCount[pokeCountTableIndex] >= mission.mission_value;
        }

        private bool CheckReachCombo(Quanonia.Mission mission)
        {
            // Combo missions read MaxCombo from DiscGridController, while chain missions read
            // MaxChain from DiscController.
            var isClear = GameMainManager.GetInstance().DiscGridController.MaxCombo >= mission.mission_value;
            if (isClear)
            {
                // The board's check mark is toggled every time this check passes.
                GameMainManager.GetInstance().MissionBoardController.GetContentFromMission(mission).ToggleCheck();
            }
            return isClear;
        }

        private bool CheckRemoveGimmick(Quanonia.Mission mission)
        {
            //ゲーム内で削除したギミックの種類と個数
            var gameProgress = GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount;

            // The cell type is found by subtracting 17 from the mission type's integer value, so
            // this relies on the REMOVEGIMMICK members lining up with the numbering
            // ConvertCellTypeFromInt expects.
            var cellType = CellController.ConvertCellTypeFromInt((int) mission.mission_type - 17);
            // A gimmick type that was never removed has no entry, so it is not cleared even if
            // mission_value is 0.
            if (!gameProgress.ContainsKey(cellType))
            {
                return false;
            }
            if (gameProgress[cellType] < mission.mission_value)
            {
                return false;
            }

            return true;
        }

        private bool CheckUseSkill(Quanonia.Mission mission)
        {
            return GameMainManager.GetInstance().StageManager.GameProgress.UseSkillCount >= mission.mission_value;
        }

        private bool CheckChain(Quanonia.Mission mission)
        {
            // The check uses the longest chain reached so far, not the current chain.
            var isClear = GameMainManager.GetInstance().DiscController.MaxChain >= mission.mission_value;
            if (isClear)
            {
                // As with combos, the board entry's check mark is toggled on each passing check.
                GameMainManager.GetInstance().MissionBoardController.GetContentFromMission(mission).ToggleCheck();
            }
            return isClear;
        }

        private bool CheckRemoveAmeba(Quanonia.Mission mission)
        {
            // This check ignores mission_value and passes only when no cell in cellList still has
            // the Ameba behaviour. An empty cellList counts as cleared.
            return !GameMainManager.GetInstance().DiscController.cellList.Any(a => a.behaviourType == CellController.CellType.Ameba);
        }

        private bool CheckGetChest(Quanonia.Mission mission)
        {
            // Clear once the number of chests collected reaches mission_value.
            return GameMainManager.GetInstance().StageManager.GameProgress.ChestCount >= mission.mission_value;
        }
    }
}
