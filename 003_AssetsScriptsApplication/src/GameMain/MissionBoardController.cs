/*
 * Builds and refreshes the mission board, with one content entry for each mission target. Awake
 * maps each MissionType to an initializer and an updater. InitializeMissionList runs the
 * initializer for each mission, and UpdateMissionStatus later reruns the matching updater over
 * StageManager.Puzzle.mission_list. Initializers that create an entry store it in contentDict
 * under its mission, and updaters find it again there and show the remaining count or a check.
 * Encore games skip all of this and instead show three fixed entries for the small, medium and
 * large event cells, filled with their removal counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanonia;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	public class MissionBoardController : MonoBehaviour
	{
		/// <summary>
		/// Only the types added here can be initialized or updated; any other value throws
		/// KeyNotFoundException in InitializeMission or UpdateMissionStatus. Several handlers are
		/// empty: score and skill-use missions get no entry, and the chain and combo entries keep
		/// their starting target count.
		/// </summary>
		private void Awake()
		{
			this.initializer.Add(MissionType.REACHSCORE, new Action<Mission>(this.InitializeReachScoreMission));
			this.initializer.Add(MissionType.REMOVERED, new Action<Mission>(this.InitializeTargetPokeMission));
			this.initializer.Add(MissionType.REMOVEGREEN, new Action<Mission>(this.InitializeTargetPokeMission));
			this.initializer.Add(MissionType.REMOVEBLUE, new Action<Mission>(this.InitializeTargetPokeMission));
			this.initializer.Add(MissionType.REMOVEYELLOW, new Action<Mission>(this.InitializeTargetPokeMission));
			this.initializer.Add(MissionType.REMOVEPURPLE, new Action<Mission>(this.InitializeTargetPokeMission));
			this.initializer.Add(MissionType.CHAIN, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.CHAINRED, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.CHAINBLUE, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.CHAINGREEN, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.CHAINPURPLE, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.CHAINYELLOW, new Action<Mission>(this.InitializeReachChainMission));
			this.initializer.Add(MissionType.REMOVEAMEBA, new Action<Mission>(this.InitializeRemoveAmebaMission));
			this.initializer.Add(MissionType.GETCHEST, new Action<Mission>(this.InitializeGetChestMission));
			this.initializer.Add(MissionType.REACHCOMBO, new Action<Mission>(this.InitializeReachComboMission));
			this.initializer.Add(MissionType.USESKILL, new Action<Mission>(this.InitializeUseSillMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_OBSTACLE, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_LOCK, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_BLOCK, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_AMEBA, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_COUNTDOWN, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_TRAP, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.initializer.Add(MissionType.REMOVEGIMMICK_BARRIER, new Action<Mission>(this.InitializeRemoveGimmickMission));
			this.updator.Add(MissionType.REACHSCORE, new Action<Mission>(this.UpdateReachScoreMission));
			this.updator.Add(MissionType.REMOVERED, new Action<Mission>(this.UpdateTargetPokeMission));
			this.updator.Add(MissionType.REMOVEGREEN, new Action<Mission>(this.UpdateTargetPokeMission));
			this.updator.Add(MissionType.REMOVEBLUE, new Action<Mission>(this.UpdateTargetPokeMission));
			this.updator.Add(MissionType.REMOVEYELLOW, new Action<Mission>(this.UpdateTargetPokeMission));
			this.updator.Add(MissionType.REMOVEPURPLE, new Action<Mission>(this.UpdateTargetPokeMission));
			this.updator.Add(MissionType.CHAIN, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.CHAINRED, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.CHAINBLUE, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.CHAINGREEN, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.CHAINPURPLE, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.CHAINYELLOW, new Action<Mission>(this.UpdateReachChainMission));
			this.updator.Add(MissionType.REMOVEAMEBA, new Action<Mission>(this.UpdateRemoveAmebaMission));
			this.updator.Add(MissionType.GETCHEST, new Action<Mission>(this.UpdateGetChestMission));
			this.updator.Add(MissionType.REACHCOMBO, new Action<Mission>(this.UpdateReachComboMission));
			this.updator.Add(MissionType.USESKILL, new Action<Mission>(this.UpdateUseSkillMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_OBSTACLE, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_LOCK, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_BLOCK, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_AMEBA, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_COUNTDOWN, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_TRAP, new Action<Mission>(this.UpdateRemoveGimmickMission));
			this.updator.Add(MissionType.REMOVEGIMMICK_BARRIER, new Action<Mission>(this.UpdateRemoveGimmickMission));
		}

		/// <summary>
		/// Throws for missions that never got an entry, such as score, skill-use or type 0
		/// missions.
		/// </summary>
		public MissionBoardContentController GetContentFromMission(Mission mission)
		{
			return this.contentDict[mission];
		}

		private void InitializeReachScoreMission(Mission mission)
		{
		}

		private void GenerateBoardContentFromMissionTarget(Mission mission)
		{
			ColorType colorType = this.GetColorTypeFromMission(mission);
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellSprite(colorType, 0), (int)mission.mission_value, mission);
			// Once any colour-target entry appears, the score-only placeholder is hidden.
			if (this.scoreOnlyTarget.activeSelf)
			{
				this.scoreOnlyTarget.SetActive(false);
			}
		}

		/// <summary>
		/// Works on the raw mission_type number. Values 2 to 6 and 7 to 11 both map to colour
		/// indices 0 to 4; for example type 9 gives ConvertColorTypeFromInt(2). Any other type
		/// gives ColorType.No.
		/// </summary>
		private ColorType GetColorTypeFromMission(Mission mission)
		{
			if (mission.mission_type >= 2L && mission.mission_type <= 6L)
			{
				return CellController.ConvertColorTypeFromInt((int)(mission.mission_type - 2L));
			}
			if (mission.mission_type >= 7L && mission.mission_type <= 11L)
			{
				return CellController.ConvertColorTypeFromInt((int)(mission.mission_type - 7L));
			}
			return ColorType.No;
		}

		private void InitializeTargetPokeMission(Mission mission)
		{
			this.GenerateBoardContentFromMissionTarget(mission);
			this.UpdateTargetPokeMission(mission);
		}

		/// <summary>
		/// The entry starts at mission_value; UpdateRemoveAmebaMission later replaces it with a
		/// live count.
		/// </summary>
		private void InitializeRemoveAmebaMission(Mission mission)
		{
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Ameba, 0), (int)mission.mission_value, mission);
		}

		private void InitializeGetChestMission(Mission mission)
		{
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Chest, 0), (int)mission.mission_value, mission);
			this.UpdateGetChestMission(mission);
		}

		private void InitializeReachComboMission(Mission mission)
		{
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.ComboMissionSprite, (int)mission.mission_value, mission);
			this.UpdateReachComboMission(mission);
		}

		private void InitializeReachChainMission(Mission mission)
		{
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.ChainMissionSprite, (int)mission.mission_value, mission);
			this.UpdateReachChainMission(mission);
		}

		private void InitializeRemoveGimmickMission(Mission mission)
		{
			// The gimmick cell type is the mission type minus 17; for example type 20 gives
			// ConvertCellTypeFromInt(3).
			CellController.CellType type = CellController.ConvertCellTypeFromInt((int)(mission.mission_type - 17L));
			this.GenerateBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(type, 0), (int)mission.mission_value, mission);
			this.UpdateRemoveGimmickMission(mission);
		}

		private void InitializeUseSillMission(Mission mission)
		{
			this.UpdateUseSkillMission(mission);
		}

		private void UpdateReachScoreMission(Mission mission)
		{
		}

		private void UpdateTargetPokeMission(Mission mission)
		{
			GameProgressInfo gameProgress = GameMainManager.GetInstance().StageManager.GameProgress;
			// The colour returned for the mission, as an int, indexes the per-colour removal
			// counts.
			int removedCount = gameProgress.PokeCount[(int)this.GetColorTypeFromMission(mission)];
			MissionBoardContentController missionBoardContentController = this.contentDict[mission];
			// The remaining count is clamped at zero. For example, a target of 30 with 12 removed
			// shows 18, and with 35 removed it shows 0 and the check.
			int remainingCount = Mathf.Max((int)mission.mission_value - removedCount, 0);
			missionBoardContentController.UpdateStatus((long)remainingCount, remainingCount == 0);
		}

		private void UpdateReachChainMission(Mission mission)
		{
		}

		private void UpdateRemoveAmebaMission(Mission mission)
		{
			// Counts the ameba cells still on the board rather than using progress data, so the
			// entry clears when none are left.
			int num = GameMainManager.GetInstance().DiscController.cellList.Count((CellController arg) => arg.behaviourType == CellController.CellType.Ameba);
			this.contentDict[mission].UpdateStatus((long)num, num == 0);
		}

		private void UpdateGetChestMission(Mission mission)
		{
			// Remaining chests, clamped at zero and floored. For example, a target of 5 with 2
			// chests collected gives 3.
			int num = Mathf.FloorToInt(Mathf.Max(mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.ChestCount, 0f));
			this.contentDict[mission].UpdateStatus((long)num, num == 0);
		}

		private void UpdateReachComboMission(Mission mission)
		{
		}

		private void UpdateRemoveGimmickMission(Mission mission)
		{
			GameProgressInfo gameProgress = GameMainManager.GetInstance().StageManager.GameProgress;
			CellController.CellType key = CellController.ConvertCellTypeFromInt((int)(mission.mission_type - 17L));
			MissionBoardContentController missionBoardContentController;
			// TryGetValue keeps this silent for missions without an entry.
			if (this.contentDict.TryGetValue(mission, out missionBoardContentController))
			{
				if (gameProgress.RemoveGimmickCount.ContainsKey(key))
				{
					int num = Mathf.FloorToInt(Mathf.Max(mission.mission_value - (float)gameProgress.RemoveGimmickCount[key], 0f));
					missionBoardContentController.UpdateStatus((long)num, num == 0);
				}
				else
				{
					// If no removal of this gimmick has been recorded yet, the full target is
					// shown.
					missionBoardContentController.UpdateStatus(mission.mission_value, false);
				}
			}
		}

		private void UpdateUseSkillMission(Mission mission)
		{
		}

		public void InitializeMissionList(List<Mission> missionList)
		{
			// Only the default game type uses the mission list; every other type gets the encore
			// layout.
			if (GameMainManager.GetInstance().GameType == GameType.Default)
			{
				// Entries left from a previous call are destroyed and forgotten before the new
				// list is built, so contentDict holds only the current missions.
				if (this.contentDict.Count > 0)
				{
					foreach (KeyValuePair<Mission, MissionBoardContentController> keyValuePair in this.contentDict)
					{
						UnityEngine.Object.Destroy(keyValuePair.Value.gameObject);
					}
					this.contentDict.Clear();
				}
				foreach (Mission mission in missionList)
				{
					this.InitializeMission(mission);
				}
			}
			else
			{
				this.InitializeEncore();
			}
		}

		/// <summary>
		/// These three entries are not stored in contentDict, so only UpdateMissionStatus's encore
		/// branch refreshes them.
		/// </summary>
		private void InitializeEncore()
		{
			this.smallContent = this.GenerateEncoreBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Small, 0), 0);
			this.mediumContent = this.GenerateEncoreBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Medium, 0), 0);
			this.largeContent = this.GenerateEncoreBoardContent(GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(CellController.CellType.Event_Large, 0), 0);
		}

		private void InitializeMission(Mission mission)
		{
			// Mission type 0 is skipped here and also in UpdateMissionStatus.
			if (mission.mission_type == 0L)
			{
				return;
			}
			MissionType key = this.ConvertMissionTypeFromValue(mission.mission_type);
			this.initializer[key](mission);
		}

		public void UpdateMissionStatus()
		{
			if (GameMainManager.GetInstance().GameType == GameType.Default)
			{
				// Entries are looked up by the missions in StageManager.Puzzle.mission_list, so
				// they are found only if those are the keys passed to InitializeMissionList.
				foreach (Mission mission in GameMainManager.GetInstance().StageManager.Puzzle.mission_list)
				{
					if (mission.mission_type != 0L)
					{
						MissionType key = this.ConvertMissionTypeFromValue(mission.mission_type);
						this.updator[key](mission);
					}
				}
			}
			else
			{
				// Encore entries show how many event cells have been removed so far and never
				// switch to the check.
				this.smallContent.UpdateStatus((long)GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCount(CellController.CellType.Event_Small), false);
				this.mediumContent.UpdateStatus((long)GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCount(CellController.CellType.Event_Medium), false);
				this.largeContent.UpdateStatus((long)GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCount(CellController.CellType.Event_Large), false);
			}
		}

		private MissionType ConvertMissionTypeFromValue(long value)
		{
			// Enum.ToObject does not check that the value is defined, so an unknown number becomes
			// a MissionType with no handler, and the dictionary lookup throws.
			return (MissionType)Enum.ToObject(typeof(MissionType), value);
		}

		private MissionBoardContentController GenerateBoardContent(Sprite sprite, int count, Mission mission)
		{
			MissionBoardContentController missionBoardContentController = UnityEngine.Object.Instantiate<MissionBoardContentController>(this.contentPrefab);
			missionBoardContentController.transform.SetParent(this.missionTargetRoot);
			// Scale is reset after SetParent, which keeps world transforms by default and could
			// otherwise leave the entry scaled under missionTargetRoot.
			missionBoardContentController.transform.localScale = Vector3.one;
			missionBoardContentController.InitializeStatus(sprite, count);
			// Dictionary.Add throws if the same mission is initialized twice without clearing.
			this.contentDict.Add(mission, missionBoardContentController);
			return missionBoardContentController;
		}

		private MissionBoardContentController GenerateEncoreBoardContent(Sprite sprite, int count)
		{
			MissionBoardContentController missionBoardContentController = UnityEngine.Object.Instantiate<MissionBoardContentController>(this.contentPrefab);
			missionBoardContentController.transform.SetParent(this.missionTargetRoot);
			missionBoardContentController.transform.localScale = Vector3.one;
			missionBoardContentController.InitializeStatus(sprite, count);
			return missionBoardContentController;
		}

		[SerializeField]
		private MissionBoardContentController contentPrefab;

		[SerializeField]
		private Transform missionTargetRoot;

		[SerializeField]
		private GameObject scoreOnlyTarget;

		/// <summary>
		/// Filled once in Awake; InitializeMission calls from it.
		/// </summary>
		private Dictionary<MissionType, Action<Mission>> initializer = new Dictionary<MissionType, Action<Mission>>();

		/// <summary>
		/// Filled once in Awake; UpdateMissionStatus calls from it.
		/// </summary>
		private Dictionary<MissionType, Action<Mission>> updator = new Dictionary<MissionType, Action<Mission>>();

		private Dictionary<Mission, MissionBoardContentController> contentDict = new Dictionary<Mission, MissionBoardContentController>();

		/// <summary>
		/// The three encore entries; they are null in default games.
		/// </summary>
		private MissionBoardContentController smallContent;

		private MissionBoardContentController mediumContent;

		private MissionBoardContentController largeContent;
	}
}
