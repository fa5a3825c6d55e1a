/*
 * Builds a named table of scene sequences and hands them out by name. Each table entry pairs a
 * lowercase string key with a SequenceList made by one of the Create overloads. Those overloads
 * take one to six scene objects in order, and each scene's constructor receives a State: Next,
 * Back, or Jump with the key of another entry, such as "home" or "tutorialadv01". Get looks a key
 * up and yields null when it is absent. The two name getters return the keys of the boot entry and
 * the soft-reset entry.
 */
using System.Collections.Generic;

using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.EventInfo.Args;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Menu.Strengthening;
using Dorvatro;
using Quanonia;
using Assets.Scripts.Application.Menu.Awakening;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Menu.Album;
using State = Assets.Scripts.Application.Scene.Base.State;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// Each instance fills SequnceList in its field initializer, so every SequenceData gets its own
	/// scene objects, and one instance shares them across all its Get calls. The initializer calls
	/// Add for each pair, so two entries with the same key would throw ArgumentException when the
	/// instance is constructed. Jump targets are plain strings, so renaming a key means renaming
	/// every Jump that names it. For example, "tutorialadv01" is both a key and the Jump target of
	/// the TutorialAdvPrologue scene. The field is public and mutable, so code holding the instance
	/// can add or replace entries after construction.
	/// </summary>
	public class SequenceData
	{
		/// <summary>
		/// bootシーケンス名
		/// </summary>
		private const string BootSequenceName = "boot";

		/// <summary>
		/// ソフトリセットシーケンス名
		/// </summary>
		private const string SoftresetSequenceName = "title";

        /// <summary>
        /// ホームシーケンス名
        /// </summary>
        private const string HomeSeqName = "home";

        /// <summary>
        /// シーケンス定義
        /// </summary>
        public Dictionary<string, SequenceList> SequnceList = new Dictionary<string, SequenceList>()
        {
            { "loadassets",
                Create<object>(
                    new GameLoadAssets(State.Next)
                )
            },
            { "member",
                Create(
                    new GameMember(State.Next)
                )
            },
            { "livelesson",
                Create(
                    new GameLiveLesson(State.Next)
                )
            },
            { "livelessonlauncher",
                Create(
                    new LiveLessonLauncher(State.Next)
                )
            },
            { "album",
                Create(
                    new GameAlbum(State.Next)
                )
            },
            { "albumstory",
                Create(
                    new StoryLauncher(State.Next)
                )
            },
            { "puzzle",
                Create<object, object, object>(
                    new GameMain2(State.Next)
                    , new Scene.GameResult(State.Next)
                    , new EncoreBranch(State.Next)
                )
            },
            { "encorepuzzle",
                Create<object, object, object>(
                    new EncoreGameMain(State.Next)
                    , new EncoreGameResult(State.Next)
                    , new EncoreBranch(State.Next)
                )
            },
            { "mainadv",
                Create<StoryLauncherArg, object, object, StoryLauncherArg, object>(
                    new StoryLauncher(State.Next)
                    ,new GameMain2(State.Next)
                    ,new Scene.GameResult(State.Next)
                    ,new StoryLauncher(State.Next)
                    ,new EncoreBranch(State.Next)
                )
            },
            {
                "retryloadpuzzle",
                Create<object, object, object, object, LiveLessonSceneModel>(
                    new GameLoadAssets(State.Next),
                    new GameMain2(State.Next),
                    new Scene.GameResult(State.Next),
                    new EncoreBranch(State.Next),
                    new LiveLessonLauncher(State.Next)
                )
            },
            {
                "retryloadpuzzleadv",
                Create<object, object, object, StoryLauncherArg, object, LiveLessonSceneModel>(
                    new GameLoadAssets(State.Next),
                    new GameMain2(State.Next),
                    new Scene.GameResult(State.Next),
                    new StoryLauncher(State.Next),
                    new EncoreBranch(State.Next),
                    new LiveLessonLauncher(State.Next)
                )
            },
            { "retrypuzzle",
                Create<object, object, object, LiveLessonSceneModel>(
                    new GameMain2(State.Next)
                    , new Scene.GameResult(State.Next)
                    , new EncoreBranch(State.Next)
                    , new LiveLessonLauncher(State.Next)
                )
            },
            { "retrypuzzleadv",
                Create<object, object, StoryLauncherArg, object, LiveLessonSceneModel>(
                    new GameMain2(State.Next)
                    , new Scene.GameResult(State.Next)
                    ,new StoryLauncher(State.Next)
                    ,new EncoreBranch(State.Next)
                    , new LiveLessonLauncher(State.Next)
                )
            },
            { "retryloadencorepuzzle",
                Create<object, object, object, object, LiveLessonSceneModel>(
                    new GameLoadAssets(State.Next)
                    , new EncoreGameMain(State.Next)
                    , new EncoreGameResult(State.Next)
                    , new EncoreBranch(State.Next)
                    , new LiveLessonLauncher(State.Next)
                )
            },
            { "retryencorepuzzle",
                Create<object, object, object, LiveLessonSceneModel>(
                    new EncoreGameMain(State.Next)
                    , new EncoreGameResult(State.Next)
                    , new EncoreBranch(State.Next)
                    , new LiveLessonLauncher(State.Next)
                )
            },
            { "encore",
                Create<EncorePuzzle>(
                    new Scene.Encore(State.Next)
                )
            },
            { "awakening",
                Create<AwakeningSceneManager.AwakeningParame>(
                    new GameAwakening(State.Next)
                )
            },
            { "menu",
                Create<object>(
                    new MenuTop(State.Next)
                )
            },
            { "notify",
                Create<NotifyFlag>(
                    new Notify(State.Jump, "home")
                )
            },
            { "strengthening",
                Create<StrengtheningSceneModel>(
                    new GameStrengthening(State.Back)
                )
            },
            { "myprofile",
                Create<object>(
                    new MyProfile(State.Next)
                )
            },
            { "friend",
                Create<object>(
                    new GameFriend(State.Next)
                )
            },
            { "library",
                Create<object>(
                    new GameLibrary(State.Next)
                )
            },
            { "gacha",
                Create<GachaTop>(
                    new Assets.Scripts.Application.Scene.Gacha(State.Next)
                )
            },
            {
                "gacharesult",
                Create<Assets.Scripts.Application.Menu.Gacha.Args.GachaResult>(
                    new Assets.Scripts.Application.Scene.GachaResult(State.Next)
                )
            },
            {
                "birthfestival",
                Create<AdventureModel, GachaTop>(
                    new Assets.Scripts.Application.Scene.Birthday(State.Next),
                    new GachaFromBirthFestival(State.Next)
                )
            },
            {
                "birtheve",
                Create<AdventureModel>(
                    new Assets.Scripts.Application.Scene.Birthday(State.Jump, "home")
                )
            },
            {
                "birthplayer",
                Create<AdventureModel>(
                    new Assets.Scripts.Application.Scene.Birthday(State.Jump, "home")
                )
            },
            {
                "event",
                Create<EventArg>(
                    new EventTop(State.Next)
                )
            },
            { "event01",
                Create<EventArg>(
                    new EventTop01(State.Next)
                )
            },
            { "event02",
                Create<EventArg>(
                    new EventTop02(State.Next)
                )
            },
            { "event03",
                Create<EventArg>(
                    new EventTop03(State.Next)
                )
            },
            { "eventinfo",
                Create<EventInfoArg>(
                    new EventInfo(State.Next)
                )
            },
            { "eventadv",
                Create<AdventureModel,EventAdvArg>(
                    new Scene.Adventure(State.Next),
                    new EventAdv(State.Next)
                )
            },
            { "eventlivelesson01",
                Create<LiveLessonSceneModel>(
                    new EventLiveLesson01(State.Next)
                )
            },
            { "eventlivelesson02",
                Create<LiveLessonSceneModel>(
                    new EventLiveLesson02(State.Next)
                )
            },
            { "eventlivelesson03",
                Create<LiveLessonSceneModel>(
                    new EventLiveLesson03(State.Next)
                )
            },
            { "option",
                Create<object>(
                    new Option(State.Next)
                )
            },
            { "batchdownload",
                Create<object>(
                    new BatchDownloadAssets(State.Next)
                )
            },
            { "homesettingsedit",
                Create<object>(
                    new HomeSettingsEdit(State.Next)
                )
            },
            { "oshiselect",
                Create<object>(
                    new Oshiselect(State.Next)
                )
            },
            { "firstoshiselect",
                Create<object>(
                    new Scene.FirstOshiselect(State.Next)
                )
            },
            { "boot",
                Create<object, object, object>(
                    new Boot(State.Next)
                    , new GameSplashTitle(State.Next)
                    , new GameLoadAssets(State.Jump, "home")
                )
            },
            { "title",
                Create<object, object>(
                    new GameTitle(State.Next)
                    , new GameLoadAssets(State.Jump, "home")
                )
            },
            { "adventure",
                Create<AdventureModel>(
                    new Assets.Scripts.Application.Scene.Adventure(State.Next)
                )
            },
            { "memorialphoto",
                Create<MemorialPhotoArg>(
                    new Scene.MemorialPhoto(State.Next)
                )
            },
            { "memorial",
                Create<object>(
                    new Memorial(State.Next)
                )
            },
            { "dearranking",
                Create<DearRankingArg>(
                    new DearRanking(State.Next)
                )
            },
            { "help",
                Create<object>(
                    new Scene.Help(State.Next)
                )
            },
            { "inquiry",
                Create<object>(
                    new Inquiry(State.Next)
                )
            },
            { "movietheater",
                Create<MovieTheaterArg>(
                    new MovieTheater(State.Next)
                )
            },
            { "beginnerschallenge",
                Create<object>(
                    new BeginnersChallenge(State.Jump, "home")
                )
            },
            { "unlockstorybranch",
                Create<UnlockStoryBranchArg>(
                    new UnlockStoryBranch(State.Next)
                )
            },
            { "tutorialdownload",
                Create<object, Quanonia.Tutorial>(
                    new GameLoadAssets(State.Next),
                    new TutorialBranch(State.Next)
                )
            },
            { "tutorialbranch",
                Create<Quanonia.Tutorial>(
                    new TutorialBranch(State.Next)
                )
            },
            { "tutorialprologue",
                Create<AdventureModel>(
                    new TutorialAdvPrologue(State.Jump, "tutorialadv01")
                )
            },
            { "tutorialadv01",
                Create<AdventureModel>(
                    new TutorialAdv01(State.Jump, "tutorialpuzzle01")
                )
            },
            { "tutorialpuzzle01",
                Create<object>(
                    new TutorialPuzzle01(State.Jump, "tutorialadv02")
                )
            },
            { "tutorialadv02",
                Create<AdventureModel>(
                    new TutorialAdv02(State.Jump, "tutorialoshimen")
                )
            },
            { "tutorialoshimen",
                Create<object>(
                    new TutorialOshimen(State.Jump, "tutorialadv03")
                )
            },
            { "tutorialadv03",
                Create<AdventureModel>(
                    new TutorialAdv03(State.Jump, "tutorialhome01")
                )
            },
            { "tutorialhome01",
                Create<object>(
                    new TutorialHome01(State.Next)
                )
            },
            { "tutoriallivelesson01",
                Create<LiveLessonSceneModel>(
                    new TutorialLivelesson01(State.Next)
                )
            },
            { "tutorialpuzzle02",
                Create<StoryLauncherArg, object, object, StoryLauncherArg>(
                    new StoryLauncher(State.Next)
                    , new TutorialPuzzle02(State.Next)
                    , new TutorialPuzzleResult(State.Next)
                    , new StoryLauncher(State.Jump, "tutoriallivelesson02")
                )
            },
            { "tutoriallivelesson02",
                Create<LiveLessonSceneModel>(
                    new TutorialLivelesson02(State.Next)
                )
            },
            { "tutorialgacha",
                Create<GachaTop>(
                    new TutorialGacha(State.Next)
                )
            },
            { "tutorialgacharesult",
                Create<Assets.Scripts.Application.Menu.Gacha.Args.GachaResult>(
                    new TutorialGachaResult(State.Next)
                )
            },
            { "tutorialmember",
                Create<MemberSceneModel>(
                    new TutorialMember(State.Next)
                )
            },
            { "tutorialhome02",
                Create<object>(
                    new TutorialHome02(State.Next)
                )
            },
            { "tutoriallivelesson03",
                Create<LiveLessonSceneModel>(
                    new TutorialLivelesson03(State.Next)
                )
            },
            { "functutorialmember",
                Create<MemberSceneModel>(
                    new FuncTutorialMember(State.Next)
                )
            },
            {
                "functutorialstrengthening01",
                Create<StrengtheningSceneModel>(
                    new GameStrengthening(State.Jump, "functutorialtraining02")
                )
            },
            {
                "functutorialtraining02",
                Create<MemberSceneModel>(
                    new FuncTutorialTraining02(State.Next)
                )
            },
            {
                "functutorialstrengthening02",
                Create<StrengtheningSceneModel>(
                    new GameStrengthening(State.Jump, "functutorialtraining03")
                )
            },
            {
                "functutorialtraining03",
                Create<MemberSceneModel>(
                    new FuncTutorialTraining03(State.Next)
                )
            },
            { "functutorialappointment",
                Create<object>(
                    new FuncTutorialAppointment(State.Next)
                )
            },
            { "home",
                Create<object>(
                    new GameHome(State.Next)
                )
            },
        };

        /// <summary>
        /// bootシーケンス名を取得する
        /// </summary>
        public string GetBootSequenceName()
		{
			// Returns "boot", which is a key in the table above. Its entry runs Boot, then
			// GameSplashTitle, then GameLoadAssets with a Jump to "home", so
			// Get(GetBootSequenceName()) is non-null as long as that entry stays. Changing the
			// constant without renaming the key makes that lookup return null.
			return BootSequenceName;
		}
		
		/// <summary>
		/// ソフトリセットシーケンス名を取得する
		/// </summary>
		public string GetSoftResetSequenceName()
		{
			// Returns "title", not a key named after soft reset. The "title" entry is GameTitle
			// followed by GameLoadAssets with a Jump to "home". A soft reset therefore skips the
			// Boot and GameSplashTitle scenes that the boot entry starts with, yet still ends on
			// the same GameLoadAssets-to-"home" step. Keep this constant and that key in step, or
			// a soft-reset lookup through Get returns null.
			return SoftresetSequenceName;
		}

		/// <summary>
		/// 指定されたシーケンス名からシーケンスを取得する
		/// </summary>
		public SequenceList Get(string seqName)
		{
			// The lookup uses the dictionary's default string comparer, which is ordinal and
			// case-sensitive. Get("home") finds the GameHome entry, but Get("Home") or Get("
			// home") does not. A null seqName makes ContainsKey throw ArgumentNullException rather
			// than return null, so the null result covers only unknown non-null names. The check
			// and the read are two separate hash lookups on the same key.
			if (SequnceList.ContainsKey(seqName))
			{
				// Returns the object stored at construction, not a copy. Two calls with the same
				// name give the same SequenceList and the same scene instances inside it, so any
				// state a scene keeps between runs is seen by the next caller of that name.
				return SequnceList[seqName];
			}
			else
			{
				// An unknown name gives null instead of a KeyNotFoundException from the indexer,
				// so every caller must check the result before using it.
				return null;
			}
		}

        /// <summary>
        /// Scene変数を持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーンで使用する引数型</typeparam>
        /// <param name="scene1">シーン</param>
        private static SequenceList<T1> Create<T1>(
            Assets.Scripts.Application.Scene.Base<T1> scene1)
        {
            // Wraps a single scene. T1 is the argument type of that scene's Base<T1>. In most
            // entries it is written out, as in Create<object> for "home" or Create<EventArg> for
            // "event". In others, such as "member" and "album", it is inferred from the scene's
            // type. Whether written or inferred, the scene must convert to Base<T1>, or the table
            // fails to compile.
            return new SequenceList<T1>(scene1);
        }

        /// <summary>
        /// Scene変数を２つ持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーン１で使用する引数型</typeparam>
        /// <typeparam name="T2">シーン２で使用する引数型</typeparam>
        /// <param name="scene1">シーン１</param>
        /// <param name="scene2">シーン２</param>
        private static SequenceList<T1, T2> Create<T1, T2>(
            Assets.Scripts.Application.Scene.Base<T1> scene1,
            Assets.Scripts.Application.Scene.Base<T2> scene2)
        {
            // Joins two scenes and passes them to SequenceList<T1, T2> in argument order. In
            // "eventadv", T1 is AdventureModel for the Adventure scene and T2 is EventAdvArg for
            // the EventAdv scene after it. In "birthfestival", a Birthday scene typed
            // AdventureModel is followed by GachaFromBirthFestival typed GachaTop. Each type
            // argument matches the scene at the same position.
            return new SequenceList<T1, T2>(scene1, scene2);
        }

        /// <summary>
        /// Scene変数を3つ持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーン１で使用する引数型</typeparam>
        /// <typeparam name="T2">シーン２で使用する引数型</typeparam>
        /// <typeparam name="T3">シーン３で使用する引数型</typeparam>
        /// <param name="scene1">シーン１</param>
        /// <param name="scene2">シーン２</param>
        /// <param name="scene3">シーン３</param>
        private static SequenceList<T1, T2, T3> Create<T1, T2, T3>(
            Assets.Scripts.Application.Scene.Base<T1> scene1,
            Assets.Scripts.Application.Scene.Base<T2> scene2,
            Assets.Scripts.Application.Scene.Base<T3> scene3)
        {
            // Joins three scenes, as in "puzzle": GameMain2, GameResult and EncoreBranch, all
            // typed object. "boot" also uses this overload, and there the third scene carries Jump
            // "home" instead of Next, so that sequence's last step names the entry to go to next.
            // The type arguments are positional, so reordering the scenes means reordering the
            // type list too.
            return new SequenceList<T1, T2, T3>(scene1, scene2, scene3);
        }
        /// <summary>
        /// Scene変数を4つ持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーン１で使用する引数型</typeparam>
        /// <typeparam name="T2">シーン２で使用する引数型</typeparam>
        /// <typeparam name="T3">シーン３で使用する引数型</typeparam>
        /// <typeparam name="T4">シーン４で使用する引数型</typeparam>
        /// <param name="scene1">シーン１</param>
        /// <param name="scene2">シーン２</param>
        /// <param name="scene3">シーン３</param>
        /// <param name="scene4">シーン４</param>
        private static SequenceList<T1, T2, T3, T4> Create<T1, T2, T3, T4>(
            Assets.Scripts.Application.Scene.Base<T1> scene1,
            Assets.Scripts.Application.Scene.Base<T2> scene2,
            Assets.Scripts.Application.Scene.Base<T3> scene3,
            Assets.Scripts.Application.Scene.Base<T4> scene4
            )
        {
            // Joins four scenes, as in "retrypuzzle": the three puzzle scenes followed by a
            // LiveLessonLauncher typed LiveLessonSceneModel. In "tutorialpuzzle02", the first and
            // fourth scenes are both StoryLauncher typed StoryLauncherArg, but only the fourth is
            // built with Jump "tutoriallivelesson02". That shows the same scene type can sit in
            // one sequence twice with a different State each time.
            return new SequenceList<T1, T2, T3, T4>(scene1, scene2, scene3, scene4);
        }
        /// <summary>
        /// Scene変数を5つ持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーン１で使用する引数型</typeparam>
        /// <typeparam name="T2">シーン２で使用する引数型</typeparam>
        /// <typeparam name="T3">シーン３で使用する引数型</typeparam>
        /// <typeparam name="T4">シーン４で使用する引数型</typeparam>
        /// <typeparam name="T5">シーン５で使用する引数型</typeparam>
        /// <param name="scene1">シーン１</param>
        /// <param name="scene2">シーン２</param>
        /// <param name="scene3">シーン３</param>
        /// <param name="scene4">シーン４</param>
        /// <param name="scene5">シーン５</param>
        private static SequenceList<T1, T2, T3, T4, T5> Create<T1, T2, T3, T4, T5>(
            Assets.Scripts.Application.Scene.Base<T1> scene1,
            Assets.Scripts.Application.Scene.Base<T2> scene2,
            Assets.Scripts.Application.Scene.Base<T3> scene3,
            Assets.Scripts.Application.Scene.Base<T4> scene4,
            Assets.Scripts.Application.Scene.Base<T5> scene5
            )
        {
            // Joins five scenes. In "mainadv", StoryLauncher (StoryLauncherArg) comes first, then
            // GameMain2, GameResult, a second StoryLauncher (StoryLauncherArg) and EncoreBranch.
            // "retryloadpuzzle" and "retryloadencorepuzzle" instead put GameLoadAssets first and
            // LiveLessonLauncher (LiveLessonSceneModel) last. Here the type list reads object,
            // object, object, object, LiveLessonSceneModel.
            return new SequenceList<T1, T2, T3, T4, T5>(scene1, scene2, scene3, scene4, scene5);
        }

        /// <summary>
        /// Scene変数を6つ持つSequenceを作る
        /// </summary>
        /// <typeparam name="T1">シーン１で使用する引数型</typeparam>
        /// <typeparam name="T2">シーン２で使用する引数型</typeparam>
        /// <typeparam name="T3">シーン３で使用する引数型</typeparam>
        /// <typeparam name="T4">シーン４で使用する引数型</typeparam>
        /// <typeparam name="T5">シーン５で使用する引数型</typeparam>
        /// <typeparam name="T6">シーン６で使用する引数型</typeparam>
        /// <param name="scene1">シーン１</param>
        /// <param name="scene2">シーン２</param>
        /// <param name="scene3">シーン３</param>
        /// <param name="scene4">シーン４</param>
        /// <param name="scene5">シーン５</param>
        /// <param name="scene6">シーン６</param>
        private static SequenceList<T1, T2, T3, T4, T5, T6> Create<T1, T2, T3, T4, T5, T6>(
            Assets.Scripts.Application.Scene.Base<T1> scene1,
            Assets.Scripts.Application.Scene.Base<T2> scene2,
            Assets.Scripts.Application.Scene.Base<T3> scene3,
            Assets.Scripts.Application.Scene.Base<T4> scene4,
            Assets.Scripts.Application.Scene.Base<T5> scene5,
            Assets.Scripts.Application.Scene.Base<T6> scene6
            )
        {
            // Joins six scenes, the largest overload. "retryloadpuzzleadv" is the only entry that
            // uses it, with GameLoadAssets first, a StoryLauncher typed StoryLauncherArg fourth
            // and a LiveLessonLauncher typed LiveLessonSceneModel sixth. A sequence with seven or
            // more scenes has no overload here, so it would need a new Create overload and a
            // matching SequenceList type.
            return new SequenceList<T1, T2, T3, T4, T5, T6>(scene1, scene2, scene3, scene4, scene5, scene6);
        }
    }
}
