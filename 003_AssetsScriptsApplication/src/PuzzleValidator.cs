/*
 * Checks a puzzle's master data and returns the problems found as one string of messages, or an
 * empty string when none are found. It tests that the id is positive and that the cell count
 * matches one of the three board sizes in DiscGridController. It then requires at least one
 * mission, with the first one of REACHSCORE type. Last, it checks each mission: four
 * gimmick-removal types are rejected, NO and REMOVEAMEBA need no value, and every other type needs
 * a non-zero target. All failures are appended to the string, so a single call reports every
 * problem it finds.
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Quanonia;

public class PuzzleValidator
{
    public static string IsValidPuzzleData(Puzzle puzzle)
    {
        string etc = string.Empty;
        if (puzzle.id <= 0)
        {
            etc += "IDが不正 ";
        }

        // The cell count must equal the small, medium or large board count exactly; any other
        // count adds a message that includes the count found.
        if (puzzle.cell_list.Count !=
                Assets.Scripts.Application.GameMain.DiscGridController.smallBoardCellCount &&
            puzzle.cell_list.Count !=
            Assets.Scripts.Application.GameMain.DiscGridController.midiumBoardCellCount &&
            puzzle.cell_list.Count !=
            Assets.Scripts.Application.GameMain.DiscGridController.largeBoardCellCount)
        {
            etc += "盤面データが不正:" + puzzle.cell_list.Count;
        }

        if (puzzle.mission_list.Count > 0)
        {
            var missionType = (Assets.Scripts.Application.GameMain.MissionType)Enum.ToObject(
                                  typeof(Assets.Scripts.Application.GameMain.MissionType),
                                  puzzle.mission_list[0].mission_type);
            if (missionType != Assets.Scripts.Application.GameMain.MissionType.REACHSCORE)
            {
                etc += "一番目のミッションはスコアにしてください";
            }
        }
        else
        {
            etc += "ミッションが設定されていません";
        }

        // An empty mission list skips this loop, leaving only the missing-mission message.
        foreach (Mission mission in puzzle.mission_list)
        {
            long value = mission.mission_value;
            var missionType = (Assets.Scripts.Application.GameMain.MissionType)Enum.ToObject(
                                  typeof(Assets.Scripts.Application.GameMain.MissionType),
                                  mission.mission_type);
            switch (missionType)
            {
                case Assets.Scripts.Application.GameMain.MissionType.NO:
                case Assets.Scripts.Application.GameMain.MissionType.REMOVEAMEBA:
                    break;
                case Assets.Scripts.Application.GameMain.MissionType.REMOVEGIMMICK_HOLE:
                case Assets.Scripts.Application.GameMain.MissionType.REMOVEGIMMICK_SPECIAL:
                case Assets.Scripts.Application.GameMain.MissionType.REMOVEGIMMICK_NO:
                case Assets.Scripts.Application.GameMain.MissionType.REMOVEGIMMICK_GATE:
                    etc += "このミッションは使用できません " + missionType;
                    break;
                default:
                    // This branch also covers REACHSCORE, so a score mission with a target of 0 is
                    // reported as well.
                    if (value == 0)
                    {
                        etc += "クリア目標が不正 " + missionType;
                    }
                    break;
            }
        }

        return etc;
    }
}
