/*
 * Loads a stage prefab through the async loader, attaches a chibi character under a slot transform
 * for each member of the active unit, and drives their motions, stage formations, camera look-at
 * targets and post-process events during play. InitializeStageAndCharacter runs InitializeStage
 * before InitializeCharacters. Most motion methods index chibiCharacterList, the shared state that
 * InitializeCharacters fills or ResetChibiCharacters rebuilds, and entry 2 receives the solo
 * motions. A looping DOTween sequence steps the slots left and right; the combo coroutine pauses
 * and resumes it each round while RunningCombo is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.DesignPattern;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain {
	public class StageController : MonoBehaviour
    {
        /// <summary>
        /// Slot transforms that each hold one character. RandomMoveRoutine reads indices 0 through
        /// 4, so the array needs at least five entries.
        /// </summary>
        [SerializeField]
        StageCharacterController[] characterTransforms = null;

        /// <summary>
        /// Reparented under a slot by ChangeLookAtTargetFromIndex and placed half a unit above the
        /// slot origin.
        /// </summary>
        [SerializeField]
        Transform cameraLookAt = null;

        /// <summary>
        /// Reparented under a slot by ChangeAuroraVisionLookAtTargetFromIndex and placed one unit
        /// above the slot origin.
        /// </summary>
        [SerializeField]
        Transform visionCameraLookAt = null;

        /// <summary>
        /// Holds the formation clips, which PlayFormation looks up as "Formation@" plus a name.
        /// </summary>
        [SerializeField]
        Animation anim = null;

        [SerializeField]
        StageCameraState state = null;

        [SerializeField]
        AuroraVisionCameraState auroraVisionCameraState = null;

        [SerializeField]
        PostProcessEventRunner postProcessEventRunner = null;

        [SerializeField]
        AnimationClip[] fixedCameraAnimationList = null;
        public AnimationClip[] FixedCameraAnimationList { get { return fixedCameraAnimationList; } }

        /// <summary>
        /// Assigned as the main texture of the stage's "auroravision" mesh when that child exists.
        /// </summary>
        [SerializeField]
        RenderTexture auroraVisionTexture = null;

        [SerializeField]
        Shader visionShader = null;

        GameObject stageObject = null;
        public GameObject StageObject { get { return stageObject; } }

        public Light StageLight { get; private set; }

        public bool HasAuroraVision { get { return hasAuroraVision; } }
        /// <summary>
        /// Stays true until InitializeStage checks the loaded stage for an "auroravision" child.
        /// </summary>
        bool hasAuroraVision = true;

        /// <summary>
        /// One entry per unit position in card order, with null for an empty position, so an index
        /// here matches the same index in characterTransforms.
        /// </summary>
        List<ChibiCharacterController> chibiCharacterList = new List<ChibiCharacterController>();

        //  指定した色のキャラを操作しやすいように保存しておく用
        Dictionary<ColorType, List<ChibiCharacterController>> colorCharaDictionary = new Dictionary<ColorType, List<ChibiCharacterController>>();

        bool isPinchMode = false;
        /// <summary>
        /// Setting this pushes the value to each character already in the list.
        /// PlayIdleAnimationRoutine also reads it to choose Crisis over Idle.
        /// </summary>
        public bool IsPinchMode
        {
            get { return this.isPinchMode; }
            set
            {
                this.isPinchMode = value;
                foreach (var chara in chibiCharacterList)
                {
                    if (chara != null)
                    {
                        chara.IsPinchMode = value;
                    }
                }
            }
        }

        public PostProcessEventRunner PostProcessEventRunner
        {
            get { return this.postProcessEventRunner; }
        }

        /// <summary>
        /// For each card, index counts the slot. An empty card adds a null entry so that later
        /// positions stay aligned. The index advances inside the creation callback, so slot
        /// numbering relies on each callback running before the next card. Example: cards [A, null,
        /// B] yield the list [A, null, B], with A under slot 0 and B under slot 2.
        /// </summary>
        public IEnumerator InitializeCharacters()
        {
            var index = 0;
            foreach (var chara in UnitService.UnitCardList(UnitService.GetActiveUnit()))
            {
                if (chara == null)
                {
                    ++index;
                    chibiCharacterList.Add((ChibiCharacterController)null);
                    continue;
                }

                yield return ChibiCharacterController.CreateCharacter(chara, (controller) =>
                {
                    //  色の辞書へ登録
                    var col = MasterUtil.GetColorTypeFromCard(chara);
                    // Groups characters by card colour so PlaySuccessMotion can address every
                    // character of one colour.
                    if (!colorCharaDictionary.ContainsKey(col))
                    {
                        colorCharaDictionary.Add(col, new List<ChibiCharacterController>());
                    }
                    colorCharaDictionary[col].Add(controller);

                    // The shadow is set up only when a GameMainManager exists, and it is on when
                    // the round's shadow value is 1.
                    if (GameMainManager.GetInstance() != null)
                    {
                        characterTransforms[index].InitailizeShadow(GameMainManager.GetInstance().StageManager.Round.shadow == 1);
                    }

                    characterTransforms[index].CharacterController = controller;
                    controller.transform.SetParent(characterTransforms[index++].transform);
                    controller.transform.localPosition = Vector3.zero;
                    controller.transform.localScale = Vector3.one;
                    controller.transform.localRotation = Quaternion.identity;
                    controller.StartSequence("Idle");
                    // Copies the slot's layer so the character is rendered by the same cameras as
                    // its slot.
                    controller.gameObject.layer = controller.transform.parent.gameObject.layer;
                    // Only the first created controller is marked as centre. If the first card is
                    // empty, the null placeholder already makes Count 1, so no controller gets
                    // IsCenter.
                    if (chibiCharacterList.Count == 0)
                    {
                        controller.IsCenter = true;
                    }
                    chibiCharacterList.Add(controller);
                });

            }
        }

        /// <summary>
        /// Built on the first StartRandomMove call and reused afterwards.
        /// </summary>
        DG.Tweening.Sequence randomMoveSequence = null;
        /// <summary>
        /// Once QuitRandomMove sets this, StartRandomMove does nothing.
        /// </summary>
        bool quitRandomMove = false;

        /// <summary>
        /// The first call builds the looping sequence. Later calls resume the sequence after
        /// StopRandomMove has paused it.
        /// </summary>
        public void StartRandomMove()
        {
            if (quitRandomMove)
            {
                return;
            }

            if (randomMoveSequence == null)
            {
                randomMoveSequence = RandomMoveRoutine();
            }
            else
            {
                randomMoveSequence.Play();
            }
        }

        /// <summary>
        /// Calls the slots in the order 2, 1, 3, 0, 4 across four passes: right, left, left, right.
        /// Each call is followed by 0.3 s. With five slots, one loop lasts 0.3 + 20 × 0.3 + 1 = 7.3
        /// s, and SetLoops(-1) repeats it forever.
        /// </summary>
        DG.Tweening.Sequence RandomMoveRoutine()
        {
            var sequence = DOTween.Sequence();

            var charaList = new List<StageCharacterController>();
            var indexs = new int[] { 2, 1, 3, 0, 4 };
            foreach (var index in indexs)
            {
                // Only slots that are not null take part. An array shorter than five still throws
                // on the index.
                if (characterTransforms[index] != null)
                {
                    charaList.Add(characterTransforms[index]);
                }
            }

            sequence.AppendInterval(0.3f);
            foreach (var chara in charaList)
            {
                sequence.AppendCallback(() =>
                {
                    chara.MoveToRight();
                });
                sequence.AppendInterval(0.3f);
            }

            foreach (var chara in charaList)
            {
                sequence.AppendCallback(() =>
                {
                    chara.MoveToLeft();
                });
                sequence.AppendInterval(0.3f);
            }

            foreach (var chara in charaList)
            {
                sequence.AppendCallback(() =>
                {
                    chara.MoveToLeft();
                });
                sequence.AppendInterval(0.3f);
            }

            foreach (var chara in charaList)
            {
                sequence.AppendCallback(() =>
                {
                    chara.MoveToRight();
                });
                sequence.AppendInterval(0.3f);
            }
            sequence.AppendInterval(1f);

            sequence.SetLoops(-1);
            return sequence;
        }

        /// <summary>
        /// Requires StartRandomMove to have built the sequence first, because randomMoveSequence is
        /// null until then.
        /// </summary>
        public void StopRandomMove()
        {
            randomMoveSequence.Pause();
        }

        /// <summary>
        /// Pauses and kills the sequence and latches quitRandomMove, so later StartRandomMove calls
        /// return at once.
        /// </summary>
        public void QuitRandomMove()
        {
            StopRandomMove();
            quitRandomMove = true;
            randomMoveSequence.Kill();
        }

        /// <summary>
        /// Rebuilds the list from the scene hierarchy, adding one entry per slot and null where a
        /// slot has no controller child. colorCharaDictionary is left as it was.
        /// </summary>
        public void ResetChibiCharacters()
        {
            chibiCharacterList.Clear();
            for (int i = 0; i < characterTransforms.Length; i++)
            {
                var chibiCharacter = characterTransforms[i].GetComponentInChildren<ChibiCharacterController>();
                chibiCharacterList.Add(chibiCharacter);
            }
        }

        /// <summary>
        /// The card's position in the active unit's card list selects the list entry. A card that
        /// is not in that list gives IndexOf -1, and the indexer throws.
        /// </summary>
        public ChibiCharacterController GetChibiCharcterByCard(Dorvatro.Card card)
        {
            if (card == null)
			{
				return null;
			}

			//  アクティブ編成のデッキ配置で指定された情報からキャラクターを取得
			var index = UnitService.GetActiveUnitCardList().IndexOf (card);
			return chibiCharacterList[index];

        }

        /// <summary>
        /// The stage must be in place before characters are created, because characters copy their
        /// slot's layer and shadow setup.
        /// </summary>
        public IEnumerator InitializeStageAndCharacter(string stagePath, long profile, bool isLesson)
        {
            yield return StartCoroutine(InitializeStage(stagePath, profile, isLesson));
            yield return StartCoroutine(InitializeCharacters());
        }

        /// <summary>
        /// Destroys any previous stage first. A profile of 0 is treated as 1, and the profile
        /// number is zero-padded to four digits, so 7 becomes "profileset_0007".
        /// </summary>
        public IEnumerator InitializeStage(string stagePath, long profile = 1, bool isLesson = true)
        {
            if (stageObject != null)
            {
                Destroy(stageObject);
            }

            if (profile == 0)
            {
                profile = 1;
            }
            var profilePath = string.Format("profileset_{0:D4}", profile);
            postProcessEventRunner.InitializeEventCommand(profilePath);

            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, stagePath, stagePath);
            // Polls the loader once per frame until the prefab is available. There is no timeout,
            // so if the data never arrives the coroutine keeps waiting.
            while (SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<GameObject>(stagePath, stagePath) == null)
            {
                yield return null;
            }

            GameObject unityObject = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<GameObject>(stagePath, stagePath);
            var stage = Instantiate(unityObject);
            stage.transform.SetParent(transform);
            stage.transform.localPosition = Vector3.zero;
            stage.transform.localScale = Vector3.one;
            // The stage is turned 180 degrees about the vertical axis relative to this object.
            stage.transform.localRotation = Quaternion.Euler(Vector3.up * 180f);

            // Puts the whole stage hierarchy on this object's layer.
            SetLayerRecursive(stage.transform, gameObject.layer);

            stageObject = stage;

            // Transform.Find with a plain name searches only direct children. Reading
            // renderer.material gives this renderer its own material instance before the shader
            // and texture are changed.
            var vision = stageObject.transform.Find("auroravision");
            if(vision != null)
            {
                var renderer = vision.GetComponent<MeshRenderer>();
                renderer.material.shader = Shader.Find("3DStage/AuroraVision");
                renderer.material.mainTexture = (Texture)auroraVisionTexture;
                hasAuroraVision = true;
            }
            else
            {
                hasAuroraVision = false;
            }

            // Runs whether or not the stage has an aurora vision screen.
            auroraVisionCameraState.StartAuroraVisionCamera();

            // StageLight is assigned only when the stage has this child, so otherwise it keeps its
            // earlier value.
            var directionalLight = stageObject.transform.Find("Directional light");
            if(directionalLight != null)
            {
                this.StageLight = directionalLight.GetComponent<Light>();
            }
        }

        public void SetLayerRecursive(Transform t, int layer)
        {
            SetLayerInternal(t, layer);
        }

        /// <summary>
        /// Depth-first walk that sets the layer on the given transform and every descendant.
        /// </summary>
        void SetLayerInternal(Transform t, int layer)
        {
            t.gameObject.layer = layer;

            foreach (Transform child in t)
            {
                SetLayerInternal(child, layer);
            }
        }

        /// <summary>
        /// An index at or past the slot count is ignored, but a negative index throws.
        /// </summary>
        public void ChangeLookAtTargetFromIndex(int index)
        {
            if (this.characterTransforms.Length <= index)
            {
                return;
            }

            cameraLookAt.transform.SetParent(characterTransforms[index].transform);
            cameraLookAt.transform.localPosition = Vector3.up * 0.5f;
        }

        public void ChangeAuroraVisionLookAtTargetFromIndex(int index)
        {
            if (this.characterTransforms.Length <= index)
            {
                return;
            }

            visionCameraLookAt.transform.SetParent(characterTransforms[index].transform);
            visionCameraLookAt.transform.localPosition = Vector3.up;
        }

        /// <summary>
        /// Rewinds the clip to time 0 after Play, so replaying the formation that is already
        /// running starts it from the beginning.
        /// </summary>
        public void PlayFormation(string name)
        {
            anim.Play("Formation@" + name);
            anim["Formation@" + name].time = 0f;
        }

        /// <summary>
        /// Random.Range with int arguments excludes the maximum. A full member set picks "combo01"
        /// or "combo02", and any other set picks from "combo01" to "combo03".
        /// </summary>
        public void PlayComboFormation(bool isFullMember)
        {
            if (isFullMember)
            {
                PlayFormation(string.Format("combo{0:D2}", UnityEngine.Random.Range(1, 3)));
            }
            else
            {
                PlayFormation(string.Format("combo{0:D2}", UnityEngine.Random.Range(1, 4)));
            }
        }

        public void StopAnimation()
        {
            anim.Stop();
        }

        /// <summary>
        /// Unlike PlayFormation, this sets the time before calling Play. The name must match a clip
        /// in anim, or the indexer returns null.
        /// </summary>
        public void PlayAnimationByName(string name)
        {
            anim[name].time = 0f;
            anim.Play(name);
        }

        public void PlayMoveInAnimation()
        {
            PlayFormation("start01");
            StartCoroutine(PlayMoveInAnimatinInternal());
        }

        /// <summary>
        /// Puts each character back at its slot origin and plays Move. After one second every
        /// character returns to idle.
        /// </summary>
        IEnumerator PlayMoveInAnimatinInternal()
        {
            foreach(var character in chibiCharacterList)
            {
                if (character != null)
                {
                    character.transform.localPosition = Vector3.zero;
                    character.StartSequence("Move");
                }
            }

            yield return YieldCache.WaitForSeconds(1f);
            PlayIdleAnimationToAll();
        }

        void PlayIdleAnimation(ChibiCharacterController controller)
        {
            StartCoroutine(PlayIdleAnimationRoutine(controller));
        }

        /// <summary>
        /// Each character waits a random delay before idling. For example, a draw of 7 gives 0.07
        /// s. Pinch mode is checked when the delay ends, not when the call was made.
        /// </summary>
        IEnumerator PlayIdleAnimationRoutine(ChibiCharacterController controller)
        {
            yield return YieldCache.WaitForSeconds((float)Singleton<RandXorShift>.Instance.Game.Next(0, 10) / 100f);
            if (IsPinchMode)
            {
                controller.StartSequence("Crisis");
            }
            else
            {
                controller.StartSequence("Idle");

            }
        }

        public void PlayIdleAnimationToAll()
        {
            foreach(var controller in chibiCharacterList)
            {
                if(controller != null)
                {
                    PlayIdleAnimation(controller);
                }
            }
        }

        /// <summary>
        /// Does nothing unless it is run as a coroutine or iterated. A colour with no registered
        /// characters ends at once.
        /// </summary>
        public IEnumerator PlaySuccessMotion(ColorType col)
        {
            if(!colorCharaDictionary.ContainsKey(col))
            {
                yield break;
            }

            foreach(var chara in colorCharaDictionary[col])
            {
                chara.StartSequence("Success");
            }
        }

        /// <summary>
        /// The index must point to a filled entry, because a null slot throws.
        /// </summary>
        public void PlaySuccessMotionToIndex(int index)
        {
            chibiCharacterList[index].StartSequence("Success");
        }

        /// <summary>
        /// Entry 2 must exist and must not be null.
        /// </summary>
        public void PlayCancelMotion()
        {
            chibiCharacterList[2].StartSequence("Cancel");
        }

        public void PlayAngryMotion()
        {
            chibiCharacterList[2].StartSequence("Angry");
        }

        /// <summary>
        /// The combo coroutine loops while this is true, so setting it to false ends the combo
        /// after the current round.
        /// </summary>
        public bool RunningCombo { get; set; } = false;
        public void PlayComboMotion(bool hasFullMember)
        {
            StartCoroutine(PlayComboMotionInternal(hasFullMember));
        }

        /// <summary>
        /// Each round pauses the random move, sends StartMove to the camera state, and plays a
        /// combo formation. Entry 2 plays Combo and every other character takes a random pose from
        /// 1 to 3. After one second the random move resumes. If RunningCombo is already false, the
        /// loop is skipped and only the restore steps run.
        /// </summary>
        IEnumerator PlayComboMotionInternal(bool hasFullMember)
        {
            state.ChangeSubState<StageCameraComboState>(null);

            int ComboCount = 0;
            while (RunningCombo)
            {
                StopRandomMove();
                state.CallEvent("StartMove", null);
                PlayComboFormation(hasFullMember);
                chibiCharacterList[2].StartSequence("Combo");
                for (int i = 0; i < chibiCharacterList.Count; ++i)
                {
                    if (i != 2 && chibiCharacterList[i] != null)
                    {
                        PlayComboPose(chibiCharacterList[i], UnityEngine.Random.Range(1, 4));
                    }
                }

                PostProcessorEventType postProcessType = PostProcessorEventType.Combo1;

                // Cycles the effects by round: rounds 0, 1 and 2 give Combo1, Combo2 and Combo3,
                // and round 3 starts again at Combo1.
                switch (ComboCount % 3)
                {
                    case 0:
                        postProcessType = PostProcessorEventType.Combo1;
                        break;
                    case 1:
                        postProcessType = PostProcessorEventType.Combo2;
                        break;
                    case 2:
                        postProcessType = PostProcessorEventType.Combo3;
                        break;
                }

                this.PostProcessEventRunner.RunEventByName(postProcessType);

                ComboCount++;

                yield return YieldCache.WaitForSeconds(1f);
                StartRandomMove();
            }

            // Restores the fixed camera, the idle formation, slot scales of one, and idle motions.
            state.ChangeSubState<StageCameraFixedState>(null);
            PlayFormation("idle01");
            foreach(var ct in characterTransforms)
            {
                ct.transform.localScale = Vector3.one;
            }
            PlayIdleAnimationToAll();

        }

        public void PlayComboPoseToAll(int index)
        {
            foreach (var controller in chibiCharacterList)
            {
                if (controller != null)
                {
                    PlayComboPose(controller, index);
                }
            }
        }

        /// <summary>
        /// Clamps the pose number to between 1 and 3, so 0 gives "Combo_pose01" and 5 gives
        /// "Combo_pose03".
        /// </summary>
        public void PlayComboPose(ChibiCharacterController controller, int index)
        {
            controller.StartSequence(string.Format("Combo_pose{0:D2}", Mathf.Min(Mathf.Max(index, 1), 3)));
        }

        public void PlayCoolMotion()
        {
            chibiCharacterList[2].StartSequence("Cool");
        }

        /// <summary>
        /// The position comes from IndexOf, which returns the first matching entry. Entry 2 plays
        /// the front motion and every other character plays the "_back" variant.
        /// </summary>
        public void PlayGreatMotion()
        {
            foreach(var controller in chibiCharacterList)
            {
                if (chibiCharacterList.IndexOf(controller) == 2)
                {
                    controller.StartSequence("Great");
                }
                else
                {
                    if (controller != null)
                    {
                        controller.StartSequence("Great_back");
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same split as PlayGreatMotion: entry 2 plays Excellent and the others play
        /// Excellent_back.
        /// </summary>
        public void PlayExcellentMotion()
        {
            foreach (var controller in chibiCharacterList)
            {
                if (chibiCharacterList.IndexOf(controller) == 2)
                {
                    controller.StartSequence("Excellent");
                }
                else
                {
                    if (controller != null)
                    {
                        controller.StartSequence("Excellent_back");
                    }
                }
            }
        }

        public void PlayWonderfulMotion()
        {
            foreach (var controller in chibiCharacterList)
            {
                if (controller != null)
                {
                    controller.StartSequence("Wonderful");
                }
            }
        }

        public void PlayCrisisAnimation()
        {
            foreach (var controller in chibiCharacterList)
            {
                if (controller != null)
                {
                    controller.StartSequence("Crisis");
                }
            }

        }

        public void PlayWinAnimation()
        {
            StartCoroutine(PlayWinAnimationInternal());
        }

        /// <summary>
        /// All characters play Win together and return to idle after one second.
        /// </summary>
        IEnumerator PlayWinAnimationInternal()
        {
            foreach (var controller in chibiCharacterList)
            {
                if (controller != null)
                {
                    controller.StartSequence("Win");
                }
            }

            yield return YieldCache.WaitForSeconds(1f);
            PlayIdleAnimationToAll();
        }

        public void PlayClearAnimation()
        {
            StartCoroutine(PlayClearAnimationRoutine());
        }

        /// <summary>
        /// Starts Win one character at a time with a random 0.01–0.1 s gap, and waits even after a
        /// null entry. It does not return the characters to idle.
        /// </summary>
        IEnumerator PlayClearAnimationRoutine()
        {
            foreach (var controller in chibiCharacterList)
            {
                if (controller != null)
                {
                    controller.StartSequence("Win");
                }
                yield return YieldCache.WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.1f));
            }
        }

        public void PlayFailAnimation()
        {
            foreach(var controller in chibiCharacterList)
            {
                if(controller != null)
                {
                    controller.StartSequence("Loss");
                }
            }
        }

        
        public void StartFixedCamera()
        {
            state.CallEvent("StartFixedCamera", null);
        }

        public void EndFixedCamera()
        {
            state.CallEvent("EndFixedCamera", null);
        }
        
    }
}
