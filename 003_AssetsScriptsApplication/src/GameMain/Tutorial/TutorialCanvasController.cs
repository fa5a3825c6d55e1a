/*
 * Drives the tutorial overlay: a dimming mask, navigator sequences played through TutorialManager,
 * a sliding chibi character, bubble and dialog text, cell highlighting, a looping finger hint and
 * an arrow marker. Most methods take an onComplete callback and call it after their DOTween
 * sequence or coroutine ends. Tutorial states use these callbacks to chain steps.
 * InitializeTutorialCanvas creates TutorialManager, and the navigator methods depend on
 * TutorialManager.Instance. The finger hint keeps its running sequence in moveFingerSequence, so
 * only one loop plays at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Tutorial;
using DG.Tweening;
using Random = System.Random;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialCanvasController : MonoBehaviour
    {
        [SerializeField]
        private Image mask;

        [SerializeField] 
        private TutorialBubbleController tutorialBubbleController;

        [SerializeField]
        private Vector2 defaultBubblePosition;

        [SerializeField] 
        private TutorialDialogController tutorialDialogController;
        
        [SerializeField]
        private Transform chibicharacterRoot;
        private ChibiCharacterController characterController;

        [SerializeField]
        private Vector3 chibiCharacterShowPosition;
        [SerializeField]
        private Vector3 chibiCharacterHidePosition;

        [SerializeField]
        private Image fingerImage;

        [SerializeField]
        private RectTransform arrowImage;
        
        /// <summary>
        /// Both mask colors share the same RGB. Only alpha changes, 128 (about half opaque) versus
        /// 0, so the mask fades without shifting hue.
        /// </summary>
        private Color32 maskEnabledColor = new Color32(0, 23, 63, 128);
        private Color32 maskDisabledColor = new Color32(0, 23, 63, 0);

        /// <summary>
        /// Waits for the whole TutorialManager sequence as a nested coroutine. The callback runs
        /// only after that, and a null callback is skipped.
        /// </summary>
        private IEnumerator PlayTutorialSequenceWithCallBack(TutorialSequence sequence, Action onComplete)
        {
            yield return StartCoroutine(TutorialManager.Instance.PlaySequence(sequence).AddTo(this));
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// While the mask is shown, the game UI canvas moves to layer Default with order -1.
        /// HideMask sets it back to Over with order 0.
        /// </summary>
        public void ShowMask(Action onComplete)
        {
            GameMainManager.GetInstance().UICanvas.sortingLayerName = "Default";
            GameMainManager.GetInstance().UICanvas.sortingOrder = -1;
            
            // The mask is activated before the fade so the 0.3 s fade-in is visible.
            mask.gameObject.SetActive(true);

            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.Append(mask.DOColor(maskEnabledColor, 0.3f));
            sequence.AppendCallback(() =>
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
        
        public void HideMask(Action onComplete)
        {
            GameMainManager.GetInstance().UICanvas.sortingLayerName = "Over";
            GameMainManager.GetInstance().UICanvas.sortingOrder = 0;

            DG.Tweening.Sequence sequence = DOTween.Sequence();
            // The mask fades out in 0.05 s, much faster than the fade-in. It is deactivated only
            // after the fade ends, so it stays visible while fading.
            sequence.Append(mask.DOColor(maskDisabledColor, 0.05f));
            sequence.AppendCallback(()=>
            {
                mask.gameObject.SetActive(false);
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
        
        public IEnumerator InitializeTutorialCanvas()
        {
            TutorialManager.Create();
            // Control returns only after the chibi character has loaded.
            yield return TutorialManager.Instance.LoadChibiChara();
        }

        public void ShowNavigator(Action onComplete)
        {
            StartCoroutine(PlayTutorialSequenceWithCallBack(new TutorialSequence().ActiveNavigator(true, Assets.Scripts.Application.Tutorial.Navigator.PresetPosition.Middle), onComplete));
        }

        public void NavigatorLoop(int tutorialIndex, int start, int end, Voice voice, Action onComplete)
        {
            // Only the middle part goes through string.Format, so the trailing {0:D2} stays
            // literal. For example, index 1 gives "Tutorial/Puzzle01_{0:D2}".
            var voiceFormat = "Tutorial/"+string.Format("Puzzle{0:D2}", tutorialIndex) +"_{0:D2}";
            StartCoroutine(PlayTutorialSequenceWithCallBack(new TutorialSequence().NavigatorLoop(Assets.Scripts.Application.Tutorial.Navigator.PresetPosition.Middle, voiceFormat, start, end, voice), onComplete));
        }

        public void HideNavigator(Action onComplete)
        {
            StartCoroutine(PlayTutorialSequenceWithCallBack(new TutorialSequence().ActiveNavigator(false, Assets.Scripts.Application.Tutorial.Navigator.PresetPosition.Keep), onComplete));
        }
        
        public void HideAll(Action onComplete)
        {
            // Hides everything and turns the background off in one sequence, then calls
            // onComplete.
            StartCoroutine(PlayTutorialSequenceWithCallBack(new TutorialSequence().HideAll().ActiveBG(false), onComplete));
        }
        public void EndTutorial()
        {
            // Only the background is turned off here, and no callback is passed.
            StartCoroutine(PlayTutorialSequenceWithCallBack(new TutorialSequence().ActiveBG(false), null));
        } 
        

        public void ShowChibiCharacter(Action onComplete)
        {
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.AppendCallback(() =>
                                    {
                                        // An x scale of -1 mirrors the character while it walks
                                        // in. HideChibiCharacter resets the scale to one for
                                        // walking out.
                                        chibicharacterRoot.localScale = new Vector3(-1, 1, 1);
                                        chibicharacterRoot.gameObject.SetActive(true);
                                        // The character is placed at the hide position before the
                                        // tween starts, so it always walks in from there.
                                        chibicharacterRoot.localPosition = chibiCharacterHidePosition;

                                        PlayChibiCharacterSequence("Move");
                                    });
            
            sequence.Append(chibicharacterRoot.DOLocalMove(chibiCharacterShowPosition, 1.0f));

            sequence.AppendCallback(() =>
                                    {
                                        // Idle starts only after the 1 s move finishes, replacing
                                        // the Move animation.
                                        PlayChibiCharacterSequence("Idle");
                                        
                                        if(onComplete != null)
                                        {
                                            onComplete();
                                        }
                                    });
            
        }

        public void HideChibiCharacter(Action onComplete)
        {
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.AppendCallback(() =>
                                    {
                                        chibicharacterRoot.localScale = Vector3.one;
                                        chibicharacterRoot.gameObject.SetActive(true);
                                        // The character starts from the show position, so the hide
                                        // move runs even if it was not shown through
                                        // ShowChibiCharacter.
                                        chibicharacterRoot.localPosition = chibiCharacterShowPosition;

                                        PlayChibiCharacterSequence("Move");
                                    });
            
            sequence.Append(chibicharacterRoot.DOLocalMove(chibiCharacterHidePosition, 1.0f));
            // The character stays active at the hide position. Nothing here deactivates it.
            sequence.AppendCallback(() =>
                                    {
                                        if (onComplete != null)
                                        {
                                            onComplete();
                                        }
                                    });

        }

        public void PlayChibiCharacterSequence(string sequenceName)
        {
            characterController.StartSequence(sequenceName);
        }
        
        public void ShowBubbleText(string text, Action onComplete)
        {
            // This overload uses the inspector's defaultBubblePosition.
            ShowBubbleText(text, defaultBubblePosition, onComplete);
        }
        
        public void ShowBubbleText(string text, Vector2 screenPostion, Action onComplete)
        {
            // The bubble is activated and positioned before its text routine starts.
            tutorialBubbleController.gameObject.SetActive(true);
            tutorialBubbleController.GetComponent<RectTransform>().anchoredPosition = screenPostion;
            tutorialBubbleController.StartShowTextRoutine(text, onComplete);
        }

        public void HideBubbleText(Action onComplete)
        {
            tutorialBubbleController.HideText(onComplete);
        }

        public void ShowDialogText(string text, Action onComplete)
        {
            tutorialDialogController.ShowDialog(text, onComplete);
        }

        public void StepDialogText(string text, Action onComplete)
        {
            tutorialDialogController.NextTalk(text, onComplete);
        }
        
        public void HideDialogText(Action onComplete)
        {
            tutorialDialogController.HideDialog(onComplete);
        }

        /// <summary>
        /// With toggle true, cellList must not be null, or the foreach throws. With toggle false,
        /// cellList is ignored and DiscController turns off the tappable-cell highlight instead.
        /// </summary>
        public void HighlightCells(bool toggle, List<CellController> cellList = null)
        {
            if (toggle)
            {
                foreach (var cell in cellList)
                {
                    // Each cell moves onto this canvas object's layer and switches its renderer to
                    // the tutorial layer.
                    cell.SetLayerRecursive(this.gameObject.layer);
                    cell.CurrentRender.ToggleTutorialLayer(toggle);   
                }
            }
            else
            {
                GameMainManager.GetInstance().DiscController.ToggleHighlightTappableCell(false);    
            }
            
        }

        /// <summary>
        /// Holds the running finger-hint loop so that a restart or StopMoveFinger can kill it.
        /// </summary>
        private DG.Tweening.Sequence moveFingerSequence;
        
        public void StartShowMoveFinger(List<CellController> cellList)
        {
            // Killing the previous sequence first stops two loops from driving the finger at once.
            moveFingerSequence.Kill();
            moveFingerSequence = DOTween.Sequence();
            moveFingerSequence.AppendCallback(() =>
                                              {
                                                  fingerImage.gameObject.SetActive(true);
                                                  fingerImage.color = Color.clear;
                                                  // The finger starts on the first cell. An empty list
                                                  // makes First() throw.
                                                  fingerImage.transform.position = cellList.First().transform.position;
                                              });
            
            moveFingerSequence.Append(fingerImage.DOColor(Color.white, 0.2f));
            // Duration grows with the path at 0.3 s per cell. With five cells one cycle takes 0.2
            // + 1.5 + 0.5 + 0.2 = 2.4 s.
            moveFingerSequence.Append(fingerImage.transform.DOPath(cellList.Select(arg => arg.transform.position).ToArray(), 0.3f*cellList.Count).SetEase(Ease.Linear));
            moveFingerSequence.AppendInterval(0.5f);
            moveFingerSequence.Append(fingerImage.DOColor(Color.clear, 0.2f));
            moveFingerSequence.AppendCallback(() =>
                                              {
                                                  // Each cycle ends by restarting itself, so the hint
                                                  // repeats until StopMoveFinger kills the sequence.
                                                  StartShowMoveFinger(cellList);
                                              });
        }

        public void StopMoveFinger()
        {
            // This null check covers the case where StartShowMoveFinger was never called.
            if (moveFingerSequence != null)
            {
                moveFingerSequence.Kill();
            }
            fingerImage.gameObject.SetActive(false);
        }
        
        public void ShowArrowImage(Vector3 position, bool lookUp)
        {
            arrowImage.gameObject.SetActive(true);
            arrowImage.transform.position = position;
            // Only the first Image found on the arrow or its children is rotated, by 180° around z
            // when lookUp is true. The positioned RectTransform keeps its own rotation.
            arrowImage.GetComponentInChildren<Image>().transform.rotation = lookUp ? Quaternion.Euler(Vector3.forward * 180) : Quaternion.identity;
        }
        
        public void HideArrowImage()
        {
            arrowImage.gameObject.SetActive(false);
        }
    }
}
