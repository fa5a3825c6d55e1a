/*
 * Wraps the shared Sound singleton for the puzzle screen: BGM control, sound effects picked by a
 * running count, fixed button sounds, and a shuffled cycle of unlocked interlude voices. Voices
 * need three steps in order. InitializeinterludeVoice collects cue names for the active unit's
 * cards. RandomizeInterludeVoice fills the play queue. PlayInterludeVoice then takes one cue per
 * call and reshuffles when the queue runs dry.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Assets.Scripts.Application.Service;
using System;

namespace Assets.Scripts.Application.GameMain {
	/// <summary>
	/// GameMainでのSE、Interludeボイス管理クラス
	/// </summary>
	public class GameMainAudioManager : MonoBehaviour {

		#region サウンドチーム仕様のSEリスト
		/// <summary>
		/// Position in each array follows the count, so a higher count picks a later entry.
		/// </summary>
		private GameMainSEList[] selectSEArray = new [] {
			GameMainSEList.SELECT_1,
			GameMainSEList.SELECT_2,
			GameMainSEList.SELECT_3,
			GameMainSEList.SELECT_4,
			GameMainSEList.SELECT_5,
			GameMainSEList.SELECT_6,
			GameMainSEList.SELECT_7,
			GameMainSEList.SELECT_8,
			GameMainSEList.SELECT_9,
			GameMainSEList.SELECT_10,
			GameMainSEList.SELECT_11,
			GameMainSEList.SELECT_12,
			GameMainSEList.SELECT_13
		};
		private GameMainSEList[] popSEArray = new[] {
			GameMainSEList.POPCELL_1,
			GameMainSEList.POPCELL_2,
			GameMainSEList.POPCELL_3,
			GameMainSEList.POPCELL_4,
			GameMainSEList.POPCELL_5,
			GameMainSEList.POPCELL_6,
			GameMainSEList.POPCELL_7,
			GameMainSEList.POPCELL_8,
			GameMainSEList.POPCELL_9,
			GameMainSEList.POPCELL_10,
			GameMainSEList.POPCELL_11,
			GameMainSEList.POPCELL_12,
			GameMainSEList.POPCELL_13
		};
		private GameMainSEList[] comboSEArray = new[] {
			GameMainSEList.COMBO_1,
			GameMainSEList.COMBO_2,
			GameMainSEList.COMBO_3,
			GameMainSEList.COMBO_4,
			GameMainSEList.COMBO_5,
			GameMainSEList.COMBO_6,
			GameMainSEList.COMBO_7,
			GameMainSEList.COMBO_8,
			GameMainSEList.COMBO_9,
			GameMainSEList.COMBO_10,
			GameMainSEList.COMBO_11,
			GameMainSEList.COMBO_12,
			GameMainSEList.COMBO_13
		};
		#endregion

		/// <summary>
		/// Cue names of unlocked interlude voices; voiceIndexList holds positions into this list,
		/// so the two grow together.
		/// </summary>
		private List<string> interludeVoiceIndexList = new List<string>();

		public void FadeOutBGM(float duration = 0.5f) {
			// Invoke calls StopBGM by name once the delay has passed, and nothing here lowers the
			// volume first. Renaming StopBGM would make this call find nothing.
			Invoke("StopBGM", duration);
		}

		/// <summary>
		/// BGM再生
		/// </summary>
		/// <param name="index">index番号</param>
		public void PlayBGM(int index = 0) {
			Singleton<Sound>.Instance.PlayBGM(index);
		}

		public void StopBGM() {
			Singleton<Sound>.Instance.StopBgm(false);
		}

		public void PauseBGM(bool pause) {
			Singleton<Sound>.Instance.PauseAll(pause);
		}

		/// <summary>
		/// SE再生
		/// </summary>
		/// <param name="val">SEの種類</param>
		public void PlaySE(GameMainSEList val) {
			Singleton<Sound>.Instance.PlaySE((int)val);
		}

		public void PlaySelectSE(int count) {
			// Clamps to the last entry: with 13 entries, a count of 20 gives index 12. A negative
			// count would index out of range.
			var index = Mathf.Min(count, this.selectSEArray.Length - 1);
			this.PlaySE(this.selectSEArray[index]);
		}

		public void PlayComboSE(int count) {
			var index = Mathf.Min(count, this.comboSEArray.Length - 1);
			this.PlaySE(this.comboSEArray[index]);
		}

		public void PlayPopSE(int count) {
			var index = Mathf.Min(count, this.popSEArray.Length - 1);
			this.PlaySE(this.popSEArray[index]);
		}

		private List<int> voiceIndexList = new List<int>();
		/// <summary>
		/// Each call appends to both lists, so it is meant to run once before the first shuffle.
		/// </summary>
		public void InitializeinterludeVoice() {
			var list = Service.UnitService.GetActiveUnitCardList();
			foreach(var card in list) {
				if(card == null) {
					continue;
				}
				var cardMaster = MasterUtil.GetCardMaster(card);
				// Voice numbers 2 to 6 map to the card's interlude_voice1 to interlude_voice5
				// flags in IsOpenInterludeVoice.
				for (int i = 2; i <= 6; i++) {
					try {

						if (!IsOpenInterludeVoice(i, card)) {
							continue;
						}

						// Master id padded to five digits, voice number to three: id 123 with
						// voice 2 gives "CARD7200123002".
						var cue = string.Format("CARD72{0:D5}{1:D3}", cardMaster.id, i);

						interludeVoiceIndexList.Add(cue);
					}
					catch (Exception e) {
						// A failure is logged and the loop goes on, so one bad card does not stop
						// the rest.
						UnityEngine.Debug.LogException(e);
					}
				}
			}
			// Holds 0..n-1, so shuffling these positions never reorders the cue list itself.
			for (int i = 0; i < interludeVoiceIndexList.Count; i++) {
				voiceIndexList.Add(i);
			}
		}


		private bool IsOpenInterludeVoice(int index, Dorvatro.Card card) {

			switch (index) {
				case 2:
					return card.interlude_voice1 == 1L;
				case 3:
					return card.interlude_voice2 == 1L;
				case 4:
					return card.interlude_voice3 == 1L;
				case 5:
					return card.interlude_voice4 == 1L;
				case 6:
					return card.interlude_voice5 == 1L;
				default:
					return false;
			}
		}

		private Queue<string> interludeVoiceQueue = new Queue<string>();

		public void RandomizeInterludeVoice() {
			interludeVoiceQueue.Clear();
			voiceIndexList = (from arg in voiceIndexList orderby Guid.NewGuid() select arg).ToList<int>();
			foreach(var i in voiceIndexList) {
				interludeVoiceQueue.Enqueue(interludeVoiceIndexList[i]);
			}
		}

		public void PlayInterludeVoice() {

			// Nothing plays while the queue is empty: before RandomizeInterludeVoice runs, or
			// with no unlocked voices.
			if (this.interludeVoiceQueue.Count == 0) {
				return;
			}
			var cueName = this.interludeVoiceQueue.Dequeue();

			Singleton<Sound>.Instance.PlayVoice(cueName);

			// Refilling after the last cue starts a new shuffled round, so each unlocked voice
			// plays once per round.
			if (interludeVoiceQueue.Count == 0) {
				RandomizeInterludeVoice();
			}
		}

		public void PlayVoice(int index) {
			Singleton<Sound>.Instance.PlayVoice(index);
		}

		public void PlayButtonSE() {
			Singleton<Sound>.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
		}

		public void PlayCancelButtonSE() {
			Singleton<Sound>.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0005);
		}
	}
}
