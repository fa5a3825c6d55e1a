/*
 * Drives a Spine-animated mini character: it plays clips from attached animation JSON assets, runs
 * decoded action sequences through a sequence executer each LateUpdate, shows pooled effects,
 * reads bone transforms, and swaps the body attachment when the object is mirrored. Static
 * coroutines build a character from card data. They derive an asset name from member and costume
 * ids, load the personality's sequence resource and the character bundle through
 * AsyncLoadingManager, add this component to the instantiated prefab, and pass the controller to a
 * callback. Files in the active-unit list are registered with MenuResourceManager so a later
 * request reuses the stored controller. Sequences need SeqResourceList to have been set, and clips
 * need AttachAnimationJson to have run first.
 */
using Assets.Scripts.Application.ChibiCharacter.Sequence;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.AsyncLoading;
using Quanonia;
using UserCard = Dorvatro.Card;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace Assets.Scripts.Application.ChibiCharacter
{
    /// <summary>
    /// ミニキャラコントローラ
    /// </summary>
    public class ChibiCharacterController : MonoBehaviour
    {
        /// <summary>
        /// Cast from the member master's personality and formatted as two digits into the sequence
        /// resource name, e.g. Girlish (4) gives "minicharactersequence04".
        /// </summary>
        public enum Personality
        {
            Cheerful = 1,
            Gloomy = 2,
            energrtic = 3,
            Girlish = 4,
        }

        /// <summary>
        /// Only assign through SeqResourceList at runtime, because that setter also rebuilds the
        /// decoded list.
        /// </summary>
        [SerializeField] private List<ChibiCharacterSequence> seqResourceList;
        /// <summary>
        /// Stays null until SeqResourceList is assigned, and StartSequence(int) returns early while
        /// it is null.
        /// </summary>
        private List<ChibiCharacterSequenceDecode> sequenceDecodeList;
        /// <summary>
        /// Replaced by a new instance in Awake, so any serialized value is not used at runtime.
        /// </summary>
        [SerializeField] private ChibiCharacterSequenceExecuter sequenceExecuter;
        /// <summary>スプライン</summary>
        private SkeletonAnimationEx skeletonAnimation;
        /// <summary>デフォルトアニメーショントラック</summary>
        private const int DefaltAnimationTrack = 0;
        /// <summary>アニメーションステート</summary>
        private int actionState;
        /// <summary>現在再生中のシーケンス名</summary>
        private string currentSequenceName = string.Empty;
        /// <summary>現在再生中のアニメーション名</summary>
        public string AnimeName;

        /// <summary>現在再生中のアニメーション</summary>
        public float AnimationTime;
        /// <summary>前回再生中のアニメーション</summary>
        public float AnimationTimeOld;
        /// <summary>再生中のアニメーションリストのId</summary>
        public int AnimationIdx;

        /// <summary> アニメEnd</summary>
        public bool AnimationEnd { get; private set; }

        /// <summary>再生タイムスケール</summary>
        public float TimeScale;
        public bool IsPinchMode;
        public bool IsCenter;
        /// <summary>現在実行中のシーケンス名</summary>
        public string CurrentSequenceName { get { return currentSequenceName; } }
        /// <summary>
        /// Setting a non-null list decodes each entry into a fresh list in the same order, so
        /// SequenceDecodeList[i] belongs to SeqResourceList[i]. Assigning null keeps the previously
        /// decoded list.
        /// </summary>
        public List<ChibiCharacterSequence> SeqResourceList
        {
            get { return seqResourceList; }
            set
            {
                seqResourceList = value;
                if (SeqResourceList != null)
                {
                    sequenceDecodeList = new List<ChibiCharacterSequenceDecode>();
                    foreach (var seq in SeqResourceList)
                    {
                        sequenceDecodeList.Add(new ChibiCharacterSequenceDecode(seq));
                    }
                }
            }
        }
		/// <summary>エフェクトリスト</summary>
        [SerializeField] private List<GameObject> effectList = new List<GameObject>();
		/// <summary>再生しているエフェクトリスト（再利用）</summary>
        private List<GameObject> effectCache = new List<GameObject>();
        public List<GameObject> EffectList { get { return effectList; } set { effectList = value; } }

        /// <summary>
        /// AnimationのJSONをアタッチする
        /// </summary>
        /// <param name="jsons"></param>
        public void AttachAnimationJson(TextAsset[] jsons)
        {
            // Does nothing when Awake found no SkeletonAnimationEx. Otherwise it re-initializes
            // the skeleton so the new clip set replaces the old one.
            if (skeletonAnimation != null)
            {
                skeletonAnimation.animationJsons = jsons;
                skeletonAnimation.Initialize(true);
            }
        }
        public List<ChibiCharacterSequenceDecode> SequenceDecodeList { get { return sequenceDecodeList; } }

        /// <summary>
        /// Runs inside AddComponent in CreateCharacter, before any clips or sequences are assigned.
        /// It needs a SkeletonAnimationEx on the same object.
        /// </summary>
        private void Awake()
        {
            skeletonAnimation = gameObject.GetComponent<SkeletonAnimationEx>();
            sequenceExecuter = new ChibiCharacterSequenceExecuter();
            AnimationEnd = false;
            TimeScale = 1f;

            //左右反転セットアップ
            attachmenBodyFlip = skeletonAnimation.skeleton.GetAttachment(BodyGroupSlotName, BodyGroupAttachmentFlipName);
            // The flip handler is registered only when the skeleton has a "BodyFlip_M" attachment
            // in slot "BodyGroup". slotNoBodyGroup is set under the same condition, so
            // OnUpdateFilpBody never runs without it.
            if (attachmenBodyFlip != null)
            {
                slotNoBodyGroup = skeletonAnimation.skeleton.data.FindSlotIndex(BodyGroupSlotName);
                skeletonAnimation.UpdateComplete += (_) =>
                {
                    OnUpdateFilpBody();
                };
            }
        }

        /// <summary>
        /// Cycles through the attached clips using actionState, the same counter ChangeSequence
        /// uses, and plays the chosen clip looped from time zero. With 3 clips and actionState 2,
        /// the increment gives 3, which wraps to 0.
        /// </summary>
        public void ChangeAnimation()
        {
            if (skeletonAnimation.animationJsons == null) return;

            if (++actionState >= skeletonAnimation.animationJsons.Length)
            {
                actionState = 0;
            }
            StartAnimation(actionState, 0f, true);
        }

        /// <summary>
        /// Member id padded to 3 digits followed by costume id padded to 4, e.g. member 12 and
        /// costume 5 give "0120005".
        /// </summary>
        private const string FileFormat = "{0:D3}{1:D4}";

        /// <summary>
        /// 現在の表示を元に複製を作成します
        /// </summary>
        /// <returns>複製した<see cref="ChibiCharacterController"/></returns>
        public ChibiCharacterController CreateInstant()
        {
            // Instantiate does not copy the private decoded list, so reassigning the sequence
            // resources rebuilds it on the clone.
            var clone = Instantiate(this);
            clone.SeqResourceList = seqResourceList;
            return clone;
        }

        /// <summary>
        /// アニメーションの再生を開始します
        /// </summary>
        /// <param name="no">アニメーションのインデックス</param>
        /// <param name="startTime">アニメーションの開始時間(Sec)</param>
        /// <param name="loop">アニメーションのループ</param>
        public void StartAnimation(int no, float startTime = 0f, bool loop = false)
        {
            // Returns silently when no clips are attached, or when the index is past the end or
            // points at a null entry.
            if (skeletonAnimation.animationJsons == null)
            {
                return;
            }

            if (skeletonAnimation.animationJsons.Length <= no || skeletonAnimation.animationJsons[no] == null)
            {
                return;
            }

            StartAnimationInternal(skeletonAnimation.animationJsons[no], startTime, loop);
        }

        /// <summary>
        /// エフェクトを再生します
        /// </summary>
        /// <param name="name">エフェクトの名前</param>
        /// <param name="delay">開始までの時間</param>
        /// <param name="duration">エフェクトの再生時間</param>
        /// <param name="position">エフェクトの再生座標</param>
        public void PlayEffect(string name, float delay, float duration, Vector3 position)
        {
            // Runs as a coroutine on this component, so it stops if this object is deactivated.
            StartCoroutine(PlayEffectInternal(name, delay, duration, position));
        }

        private IEnumerator PlayEffectInternal(string name, float delay, float duration, Vector3 position)
        {
            yield return YieldCache.WaitForSeconds(delay);

			// The prototype is matched by exact name, so an unknown name does nothing after the
			// delay.
			var effect = effectList.FirstOrDefault(arg => arg.name == name);
			if (effect != null)
			{
				// Reuses an inactive cached instance whose name contains the requested name.
				// Instantiate names clones "<name>(Clone)". When every matching instance is still
				// active, a new one is created and the pool grows.
				var first = effectCache.FirstOrDefault(arg => !arg.activeSelf && arg.name.Contains(name));
				if (first == null)
				{
					first = Instantiate(effect);
					effectCache.Add(first);
				}
				// Each use reparents the instance under this character and resets its scale, so
				// the position is local to the character.
				first.transform.SetParent(transform);
				first.transform.localScale = Vector3.one;
				first.transform.localPosition = position;

				first.gameObject.SetActive(true);

				yield return YieldCache.WaitForSeconds(duration);

				// Deactivating after the duration makes the instance available to the reuse lookup
				// above.
				first.SetActive(false);
			}
        }

        /// <summary>
        /// Maps a requested name to the first attached clip whose name ends with it. A miss is
        /// stored as null, so later calls with that name return immediately.
        /// </summary>
        Dictionary<string, TextAsset> animationCache = new Dictionary<string, TextAsset>();
        public void StartAnimation(string animationName, float startTime = 0f, bool loop = false)
        {
            if (!animationCache.ContainsKey(animationName)) {
                animationCache.Add(animationName, skeletonAnimation.animationJsons.FirstOrDefault(arg =>arg.name.EndsWith(animationName)));
            }
            var animationAsset = animationCache[animationName];
            if (animationAsset == null) return;

            StartAnimationInternal(animationAsset, startTime, loop);
        }

        private void StartAnimationInternal(TextAsset asset, float startTime = 0f, bool loop = false) {
            AnimationEnd = false;
            skeletonAnimation.loop = loop;
            skeletonAnimation.timeScale = TimeScale;
            // Clearing the name first makes the following assignment a change even when the same
            // clip is requested again, so the clip restarts instead of being skipped.
            if (skeletonAnimation.AnimationName == asset.name)
            {
                skeletonAnimation.AnimationName = string.Empty; ;
            }
            skeletonAnimation.AnimationName = asset.name;

            // Each playback gets a new track entry, so the completion handler is attached to that
            // entry alone.
            TrackEntry entry = GetAnimeTrack();
            if (entry != null)
            {
                entry.Complete += OnCompleteSkeltonAnimation;
            }
            AnimeName = asset.name;

            AnimationEnd = false;

            // Advancing the state by startTime seconds makes the clip begin at that offset. For
            // example, 0.5 skips the first half second.
            skeletonAnimation.AnimationState.Update(startTime);
        }

        /// <summary>
        /// Like ChangeAnimation, it shares and wraps actionState, but it indexes the sequence
        /// resources and starts the chosen one by its name.
        /// </summary>
        public void ChangeSequence()
        {
            if (++actionState >= SeqResourceList.Count)
            {
                actionState = 0;
            }
            StartSequence(SeqResourceList[actionState].name);
        }

        /// <summary>
        /// アニメーショントラックを取得します
        /// </summary>
        /// <param name="trackNo">No</param>
        public TrackEntry GetAnimeTrack(int trackNo = DefaltAnimationTrack)
        {
            // Returns null before Awake has found a skeleton or when it has no state. Otherwise it
            // returns the entry currently on the track, which is track 0 by default.
            if (skeletonAnimation == null || skeletonAnimation.state == null)
            {
                return null;
            }
            return skeletonAnimation.AnimationState.GetCurrent(trackNo);
        }

        /// <summary>
        /// アニメーション完了通知（MiddleWare仕様関係で必要）
        /// </summary>
        /// <param name="trackEntry"></param>
        private void OnCompleteSkeltonAnimation(TrackEntry trackEntry)
        {
            // Ignores completions from an entry that a newer StartAnimationInternal call has
            // already replaced.
            if (trackEntry != GetAnimeTrack())
            {
                //次のトラック再生がすでにある
                return;
            }
            // A looping entry completes at the end of every loop, so AnimeName is kept for loops
            // and cleared only when a one-shot clip ends. AnimationEnd is set in both cases.
            if (!trackEntry.Loop)
            {
                AnimeName = string.Empty;
            }
            AnimationEnd = true;
        }

        /// <summary>
        /// キャラクターの動きを開始します
        /// </summary>
        /// <param name="no">キャラクターの動きのインデックス</param>
        [Obsolete("インデックスでの指定は非推奨です")]
        public void StartSequence(int no)
        {
            // Only the upper bound is checked, and currentSequenceName is not updated on this
            // path.
            if (sequenceDecodeList == null || no >= sequenceDecodeList.Count)
            {
                return;
            }
            sequenceExecuter.StartSequence(this, sequenceDecodeList[no], 0f);
        }

        /// <summary>
        /// キャラクターの動きを開始します
        /// </summary>
        /// <param name="name">キャラクターの動きの名前</param>
        public void StartSequence(string name)
        {
            // The name is recorded even when the lookup returns null, and that null is passed on
            // to the executer.
            currentSequenceName = name;
            sequenceExecuter.StartSequence(this, GetSequenceDecode(name), 0f);
        }

        /// <summary>
        /// Keyed by the requested name. Each value is the first decoded sequence whose name
        /// contains that text, or null when none does, and misses are cached as well.
        /// </summary>
        private Dictionary<string, ChibiCharacterSequenceDecode> sequenceDecodeCache = new Dictionary<string, ChibiCharacterSequenceDecode>();
        /// <summary>
        /// 指定した名前のシーケンスを返します
        /// </summary>
        /// <param name="name">キャラクターの動きの名前</param>
        public ChibiCharacterSequenceDecode GetSequenceDecode(string name)
        {
            // Null or empty names return null and are never cached.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (!sequenceDecodeCache.ContainsKey(name)) {
                sequenceDecodeCache.Add(name, sequenceDecodeList.Find(decode => { return decode.name.IndexOf(name) >= 0; }));
            }

            return sequenceDecodeCache[name];
        }
        
        /// <summary>
        /// Spine上のボーンを獲得する
        /// </summary>
        /// <param name="name"></param>
        private Bone GetSpineBone(string name)
        {
            // Returns null when the component, the renderer or the name is missing, when the
            // renderer is not valid, or when no bone has that name.
            if (skeletonAnimation == null) return null;
            var skeleton = skeletonAnimation.GetComponent<SkeletonRenderer>();

            if (string.IsNullOrEmpty(name) || skeleton == null || !skeleton.valid) return null;

            return skeleton.Skeleton.FindBone(name);
        }

        //getterType
        public Vector3 GetBonePosition(string name)
        {
            // Bone world coordinates are in skeleton space, so TransformPoint converts them to
            // Unity world space. Without a bone, the object's own position is returned.
            var bone = GetSpineBone(name);
            if (bone == null)
            {
                return transform.position;
            }
            return transform.TransformPoint(new Vector3(bone.worldX, bone.worldY, 0f));
        }

        /// <summary>
        /// Adds the bone's world rotation to the object's z Euler angle. Without a bone, the
        /// object's Euler angles are returned unchanged.
        /// </summary>
        public Vector3 GetBoneRotate(string name)
        {
            var bone = GetSpineBone(name);
            if (bone == null)
            {
                return transform.eulerAngles;
            }
            var angle = transform.rotation.eulerAngles;
            angle.z += bone.WorldRotationX;
            return angle;
        }

        /// <summary>
        /// Multiplies the bone's x and y scale by the object's lossy scale, while z comes from the
        /// object alone.
        /// </summary>
        public Vector3 GetBoneScale(string name)
        {
            var bone = GetSpineBone(name);
            if (bone == null)
            {
                return transform.lossyScale;
            }
            return new Vector3(bone.scaleX * transform.lossyScale.x, bone.scaleY * transform.lossyScale.y, transform.lossyScale.z);
        }

        /// <summary>
        /// Runs in LateUpdate, so the sequence advances after this frame's Update calls have run.
        /// </summary>
        private void LateUpdate()
        {
            UpdateSequence(TimeScale);
        }

        private void UpdateSequence(float timeScale)
        {
            if (sequenceExecuter != null)
            {
                // Time is scaled by TimeScale. At 60 fps with TimeScale 0.5, each frame advances
                // the sequence by about 0.0083 seconds.
                sequenceExecuter.updateSequence(this, timeScale * Time.deltaTime);
            }
        }

        /// <summary>ボディーグループスロット名</summary>
        private const string BodyGroupSlotName = "BodyGroup";
        /// <summary>ボディーグループアタッチメント名</summary>
        private const string BodyGroupAttachmentName = "Body_M";
        /// <summary>ボディーグループ左右反転アタッチメント名</summary>
        private const string BodyGroupAttachmentFlipName = "BodyFlip_M";
        /// <summary>左右反転アタッチメント</summary>
        private Attachment attachmenBodyFlip;
        /// <summary>BodyGroupSlotの番号</summary>
        private int slotNoBodyGroup;

        /// <summary>
        /// スケール、Attachmentで"左右反転"のフリップ動作を実装
        /// </summary>
        private void OnUpdateFilpBody()
        {
            // Runs after every skeleton update. A non-negative x scale restores the slot's
            // setup-pose attachment, and a negative one swaps in the flip attachment. The name
            // checks mean the slot is written only when it needs to change.
            var scale = transform.lossyScale;
            var slot = skeletonAnimation.skeleton.slots.Items[slotNoBodyGroup];
            if (scale.x >= 0f && slot.attachment.Name != BodyGroupAttachmentName)
            {
                skeletonAnimation.Skeleton.SetSlotAttachmentToSetupPose(slotNoBodyGroup);
            }
            else if (scale.x < 0f && slot.attachment.Name != BodyGroupAttachmentFlipName)
            {
                slot.attachment = attachmenBodyFlip;
            }
        }

        /// <summary>
        /// カードマスターの情報から作成するアセットファイル名を取得
        /// </summary>
        public static string GetFileName(Card card)
        {
            // Builds the bundle path used by every CreateCharacter overload and by the cache
            // checks.
            return string.Format(FileFormat, card.member_id, card.costume_id);
        }

        /// <summary>
        /// キャラクターを生成します
        /// </summary>
        /// <param name="masterCard">カードのマスターデータ</param>
        /// <param name="callback">生成したキャラクターのコントローラ</param>
        /// <param name="cacheLevel">アセットキャッシュのレベルを指定する。アセットマネージャー参照</param>
        public static IEnumerator CreateCharacter(Card masterCard, Action<ChibiCharacterController> callback, int cacheLevel = 0, AsyncLoadingManager.Option option = 0)
        {
            // Resolves the member master to get the personality, which selects the sequence
            // resource.
            var masterMember = MasterUtil.GetMemberMaster(masterCard);
            yield return CreateCharacter(GetFileName(masterCard), (Personality)masterMember.personality, callback, cacheLevel, option);
        }

        /// <summary>
        /// キャラクターを生成します
        /// </summary>
        /// <param name="userCard">所持カードのデータ</param>
        /// <param name="callback">生成したキャラクターのコントローラ</param>
        /// <param name="cacheLevel">アセットキャッシュのレベルを指定する。アセットマネージャー参照</param>
        public static IEnumerator CreateCharacter(UserCard userCard, Action<ChibiCharacterController> callback, int cacheLevel = 0, AsyncLoadingManager.Option option = 0)
        {
            // A user card is first resolved to its master card, so its file name is the same as
            // the master card's.
            var masterCard = MasterUtil.GetCardMaster(userCard);
            var masterMember = MasterUtil.GetMemberMaster(masterCard);
            yield return CreateCharacter(GetFileName(masterCard), (Personality)masterMember.personality, callback, cacheLevel, option);
        }

        /// <summary>
        /// Loadingキャッシュ用
        /// </summary>
        public static IEnumerator CreateCharacterCash(Card masterCard)
        {
            // Passes no callback and marks the call as cache-only. For paths outside the
            // active-unit list, CreateCharacter then returns at once, so only active-unit files
            // are preloaded.
            var masterMember = MasterUtil.GetMemberMaster(masterCard);
            yield return CreateCharacter(GetFileName(masterCard), (Personality)masterMember.personality, null, 0, AsyncLoadingManager.Option.None, true);
        }

        /// <summary>
        /// Loadingキャッシュ用
        /// </summary>
        public static IEnumerator CreateCharacterCash(UserCard userCard)
        {
            var masterCard = MasterUtil.GetCardMaster(userCard);
            var masterMember = MasterUtil.GetMemberMaster(masterCard);
            yield return CreateCharacter(GetFileName(masterCard), (Personality)masterMember.personality, null, 0, AsyncLoadingManager.Option.None, true);
        }

        /// <summary>
        /// True once MenuResourceManager reports that the file for this card has finished loading.
        /// </summary>
        public static bool IsCharacterCached(Card masterCard)
        {
            return IsCharacterCached(GetFileName(masterCard));
        }

        public static bool IsCharacterCached(UserCard userCard)
        {
            var masterCard = MasterUtil.GetCardMaster(userCard);
            return IsCharacterCached(GetFileName(masterCard));
        }

        private static bool IsCharacterCached(string path)
        {
            return MenuResourceManager.Instance.IsLoadingActiveUnitChibiCharacterFile(path);
        }

        /// <summary>
        /// If an active-unit path is already registered, this waits until it has loaded, hands the
        /// stored controller to the callback, and stops. A cache-only request for any other path
        /// stops at once. Every other path is registered, and then the personality's sequence
        /// resource and the bundle are loaded. The loader is polled each frame until it returns
        /// data, and the prefab is instantiated with this component added. Active-unit controllers
        /// are stored in MenuResourceManager, and callers receive the stored one.
        /// </summary>
        public static IEnumerator CreateCharacter(string path, Personality personality, Action<ChibiCharacterController> callback, int cacheLevel = 0, AsyncLoadingManager.Option option = 0, bool isCashOnly = false) {

            ChibiCharacterSequenceResource seqRes = null;
            var filelist = MenuResourceManager.GetActiveUnitFileNameList(MenuResourceManager.ActiviUnitCachFileType.ChibiCharcter);
            var isActiveUnitFile = filelist != null && filelist.Contains(path);
            if (isActiveUnitFile) {

                if (MenuResourceManager.Instance.IsRegistActiveUnitChibiCharacterFile(path)) {
                    while (!MenuResourceManager.Instance.IsLoadingActiveUnitChibiCharacterFile(path)) {
                        yield return null;
                    }

                    var characterObj = MenuResourceManager.Instance.GetActiveUnitChibiCharacterFile(path);
                    if (characterObj != null && callback != null) {
                        callback(characterObj);
                    }
                    yield break;
                } 
            } else {
                if (isCashOnly) {
                    yield break;
                }
            }
          
            // Registering before the loads start makes later requests for the same active-unit
            // path take the waiting branch above instead of loading again.
            MenuResourceManager.Instance.RegistActiveUnitChibiCharacterFile(path);
                
            yield return GetChibiCharacterSequenceResource(personality, cacheLevel, option, res => { seqRes = res; });

            // Skips the request when one for this path already exists, so overlapping loads share
            // a single request.
            if (!AsyncLoadingManager.Instance.IsExistRequest(path, path)) {
                AsyncLoadingManager.Instance.Request(cacheLevel, AsyncLoadingManager.Category.AssetBundle, path, path, option);
                yield return null;
            }

            UnityEngine.Object unityObject;
            // The Resident option decides whether data is read from the resident store or the
            // level-based store, and the same choice is used for the release below.
            if ((option & AsyncLoadingManager.Option.Resident) == 0) {
                do {
                    yield return null;
                } while ((unityObject = AsyncLoadingManager.Instance.GetData<UnityEngine.Object>(path, path)) == null);
            } else {
                do {
                    yield return null;
                } while ((unityObject = AsyncLoadingManager.Instance.GetDataResident<UnityEngine.Object>(path, path)) == null);
            }

            var obj = unityObject as GameObject;
            if (obj) {
                var character = Instantiate(obj);
                // AddComponent runs Awake immediately, so the skeleton reference exists before
                // AttachAnimationJson needs it.
                var controller = character.AddComponent<ChibiCharacterController>();
                controller.SeqResourceList = seqRes.SequenceResourceList;
                controller.effectList = seqRes.EffectResourceList;
                controller.AttachAnimationJson(seqRes.AnimationJsons);

                if (isActiveUnitFile) {
                    MenuResourceManager.Instance.SetActiveUnitChibiCharacterFile(path, controller);

                    if (!isCashOnly) {
                        var chibiCharacterObj = MenuResourceManager.Instance.GetActiveUnitChibiCharacterFile(path);
                        if (chibiCharacterObj != null && callback != null) {
                            callback(chibiCharacterObj);
                        }
                    }
                } else {

                    if (callback != null) {
                        callback(controller);
                    }
                }

            } else {
                Debug.LogError("CreateCharacter can not Loading [" + path + "]");
            }

            // Releases the loader's copy of the bundle data once instantiation has been attempted.
            if ((option & AsyncLoadingManager.Option.Resident) == 0) {
                AsyncLoadingManager.Instance.ClearLoadedData(cacheLevel, path, path);
            } else {
                AsyncLoadingManager.Instance.ClearLoadedDataResident(path, path);
            }
        }

        /// <summary>
        /// ChibiCharacterSequenceResourceをパーソナリティから取得
        /// </summary>
        public static IEnumerator GetChibiCharacterSequenceResource(Personality personality, int level, AsyncLoadingManager.Option opt, Action<ChibiCharacterSequenceResource> callback)
        {
            // Requests the personality's sequence bundle from the common resource path and always
            // adds FromStreamingAssets. Unlike CreateCharacter, it does not release the loaded
            // data afterwards.
            var assetPath = MenuResourceManager.Instance.CommonResourcePath;
            var name = string.Format("minicharactersequence{0:D2}", (int)personality);
            if (!AsyncLoadingManager.Instance.IsExistRequest(assetPath, name)) {
                AsyncLoadingManager.Instance.Request(level, AsyncLoadingManager.Category.AssetBundle, assetPath, name, opt | AsyncLoadingManager.Option.FromStreamingAssets);
                yield return null;
            }
            UnityEngine.Object unityObject;
            if ((opt & AsyncLoadingManager.Option.Resident) == 0) {
                do {
                    yield return null;
                } while ((unityObject = AsyncLoadingManager.Instance.GetData<UnityEngine.Object>(assetPath, name)) == null);
            } else {
                do {
                    yield return null;
                } while ((unityObject = AsyncLoadingManager.Instance.GetDataResident<UnityEngine.Object>(assetPath, name)) == null);
            }
            var obj = unityObject as GameObject;

            callback(obj.GetComponent<ChibiCharacterSequenceResource>());
        }

        private MeshRenderer meshRenderer;

        /// <summary>
        /// スキル演出用に表示レイヤー切り替え
        /// </summary>
        public void ToggleLayerToSkill(bool toSkill)
        {
            // Caches the renderer on first use. True moves it to the "Over" sorting layer with
            // order 100, and false returns it to "Default" with order 0.
            if (meshRenderer == null)
            {
                meshRenderer = GetComponent<MeshRenderer>();
            }
            meshRenderer.sortingLayerName = toSkill ? "Over" : "Default";
            meshRenderer.sortingOrder = toSkill ? 100 : 0;
        }

        /// <summary>
        /// メニュー用キラさん専用 影動作追加
        /// </summary>
        private ChibiCharacterMenuShadowController menuShadowController;
        /// <summary>
        /// Builds the shadow at most once. Later calls do nothing, even when the first setup logged
        /// an error.
        /// </summary>
        public void SetMenuShadow()
        {
            if (menuShadowController == null)
            {
                menuShadowController = new ChibiCharacterMenuShadowController();
                menuShadowController.SetupMenuShadow(skeletonAnimation, transform);
            }
        }
    }
}
