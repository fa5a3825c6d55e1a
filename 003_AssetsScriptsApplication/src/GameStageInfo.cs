/*
 * Carries the settings for one play of a stage: the stage record, its puzzle list, the round
 * position, and mode flags for auto, restart, retire and test along with a test limit count. Dump
 * formats the stage's fields as newline-separated text.
 */
using Quanonia;

using System.Collections.Generic;

namespace Assets.Scripts.Application
{
	public class GameStageInfo
	{
		private Stage stage;
		public Stage Stage
		{
			set { stage = value; }
			get { return stage; }
		}

		/// <summary>
		/// Starts as an empty list rather than null, so it can be enumerated before a list is
		/// assigned.
		/// </summary>
		private List<Puzzle> puzzleList = new List<Puzzle>();
		public List<Puzzle> PuzzleList
		{
			set { puzzleList = value; }
			get { return puzzleList; }
		}

		private bool isAutoMode;
		public bool IsAutoMode
		{
			set { isAutoMode = value; }
			get { return isAutoMode; }
		}
		private int roundIndex;
		public int RoundIndex
		{
			set { roundIndex = value; }
			get { return roundIndex; }
		}
		private bool isRestart;
		public bool IsRestart
		{
			set { isRestart = value; }
			get { return isRestart; }
		}
		private bool isRetireGame;
		public bool IsRetireGame
		{
			set { isRetireGame = value; }
			get { return isRetireGame; }
		}

		private bool isTestMode;
		public bool IsTestMode
		{
			set { isTestMode = value; }
			get { return isTestMode; }
		}

		private int testLimitCount;
		public int TestLimitCount
		{
			set { testLimitCount = value; }
			get { return testLimitCount; }
		}

		/// <summary>
		/// Reads Stage directly, so a stage must be set first. Each field goes on its own "label :
		/// value" line.
		/// </summary>
		public string Dump()
		{
			string d = "StageInfo---\n";
			d += "name :" + Stage.name + "\n";
			d += "information : " + Stage.information + "\n";
			d += "id : " + Stage.id + "\n";
			d += "chapter id :" + Stage.chapter_id + "\n";
			d += "advantage1 : " + Stage.advantage1 + "\n";
			d += "advantage2 : " + Stage.advantage2 + "\n";
			d += "advantage3 : " + Stage.advantage3 + "\n";
			d += "dadvantage4 : " + Stage.advantage4 + "\n";
			d += "advantage5 : " + Stage.advantage5 + "\n";
			d += "clear_reward_id : " + Stage.clear_reward_id + "\n";
			d += "unlock_stage_id : " + Stage.unlock_stage_id + "\n";
			d += "open_date : " + Stage.open_date + "\n";
			d += "open_time : " + Stage.open_time + "\n";
			d += "close_date : " + Stage.close_date + "\n";
			d += "close_time : " + Stage.close_time + "\n";
			return d;
		}
	}

}
