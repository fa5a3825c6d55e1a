/*
 * Each test builds a PuzzleWorld whose setup lambda edits the master and user data before the game
 * signs in, starts or prepares a stage, then steps frames with RunUntil until a state or value
 * appears and asserts on the game's progress, the grid, the stored data or the server's state.
 * Bomb and SetOffTheBomb are shared by the countdown, continue and give-up tests: the first lays
 * out a board with a bomb at column 4's top, and the second makes a move that the board's layout
 * guarantees is legal. Every test ends by asserting that no exception was logged while it ran.
 */
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.GameMain.Tutorial;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Common;
using Xunit;
using Tutorial3 = Assets.Scripts.Application.GameMain.Tutorial.Tutorial3;

namespace Games.Tests.Puzzle
{
    // The puzzle's jobs through its scenes and state machine, as the game joins them: a stage of the
    // master data played by the automatic player to its clear, a unit card's skill popping its
    // column, a guest called onto the board, an ameba dividing and a countdown ticking with each
    // move until it fails the stage, the continue that follows or the give-up (of a stage or an encore), a tutorial puzzle; then the rules of
    // a swipe, the shuffle, the stage's light and fade effects and the scene's branches.
    public class PuzzleTests
    {
        /// <summary>A stage whose board holds a bomb of this many moves (column 4's top) among cells of five colours, with a score out of reach.</summary>
        static void Bomb(Stubs.GameState s, long moves = 1)
        {
            // A goal of a million points keeps the stage from clearing, so the bomb's countdown
            // decides how the stage ends.
            var puzzle = PuzzleMaster.Add(s, missionValue: 1000000);
            // Each cell is given as {value, type, parameter}, and the bomb's parameter is its
            // moves. For any other cell the first value is (x + y / 3) % 5, so in column 2 rows 0
            // to 2 give (2 + 0) % 5 = 2 while row 3 gives (2 + 1) % 5 = 3. This is why
            // SetOffTheBomb's three cells link.
            PuzzleMaster.Board(puzzle, (x, y) => x == 4 && y == 0 ? new long[] { 0, (long)CellController.CellType.CountDown, moves } : new long[] { (x + y / 3) % 5, 1, 0 });
        }

        /// <summary>Once the board takes moves, a move (column 2's first three cells, of one colour) that sets a bomb of one move off.</summary>
        static void SetOffTheBomb(PuzzleWorld world, GameMainManager manager)
        {
            // RunUntil returns false if its frames run out, so a game that never reaches idle
            // fails the test instead of hanging it.
            Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
            // The cells at (2,0), (2,1) and (2,2) all hold value 2 on Bomb's board.
            world.Swipe(Enumerable.Range(0, 3).Select(y => manager.DiscGridController.GetCellByIndex(2, y)).ToArray());
        }

        [Fact]
        public void TheAutomaticPlayerClearsAStageOfTheMasterDataCountingScoreAndCombos()
        {
            // The goal is only 300 points, which the automatic player is expected to reach within
            // its moves.
            using (var world = new PuzzleWorld(s => PuzzleMaster.Add(s, missionValue: 300)))
            {
                // Seeding Unity's random generator makes the automatic player's run repeat the
                // same way on every test run.
                UnityEngine.Random.InitState(1);
                // With test set, Prepare gives the stage a TestLimitCount of 20, and 20 is the
                // move count the other tests start from.
                var manager = world.Start(PuzzleMaster.StageId, auto: true, test: true);

                Assert.True(world.RunUntil(() => manager.IsGameDone));

                var progress = manager.StageManager.GameProgress;
                Assert.True(world.IsIn<GameMainRoundClearState>());
                Assert.True(progress.Score >= 300);
                // Fewer than 20 moves remaining shows that at least one move was made.
                Assert.True(progress.RemainTapCount < 20);
                // Each move pops at least three cells. For example, 15 moves remaining means 5
                // moves were made, so at least 15 cells were popped.
                Assert.True(progress.PokeCount.Sum() >= 3 * (20 - progress.RemainTapCount));
                Assert.True(manager.DiscGridController.MaxCombo >= 1);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AFullGaugeGivesASkillCellThatPopsItsColumnWhenTapped()
        {
            // A million-point goal keeps the stage running long enough for the skill to fire.
            using (var world = new PuzzleWorld(s => PuzzleMaster.Add(s, missionValue: 1000000, invokeCount: 1)))
            {
                var manager = world.Start(PuzzleMaster.StageId, auto: true);
                // The scene's area effects of one range, one a board size for each area type.
                var sets = PuzzleWorld.Private<SkillAreaParticlePrefabSet[]>(manager.ResourceManager, "skillAreaParticle");
                // i % 3 cycles the sets through board sizes 0, 1 and 2 (i = 4 gets size 1). Each
                // set gets a count of 1, so exactly one effect exists per set.
                for (int i = 0; i < sets.Length; i++)
                {
                    sets[i].size = (BoardSize)(i % 3);
                    sets[i].count = 1;
                }
                CellController pivot = null;
                // pivot is assigned inside the predicate, so it keeps the first skill cell
                // standing by at the moment the skill stage is entered.
                Assert.True(world.RunUntil(() => (pivot = manager.DiscController.SkillStandBy.FirstOrDefault()) != null && world.IsIn<GameMainSkillStageState>()));
                Assert.True(world.RunUntil(() => world.IsIn<GameMainSkillDoneState>()));
                // The column is read in the done state, before its cells pop. It leaves out empty
                // slots, the skill cell itself and any cell whose type is not Default.
                var column = Enumerable.Range(0, manager.DiscGridController.GridRange)
                    .Select(y => manager.DiscGridController.CellGrid[pivot.Updator.positionX, y])
                    .Where(cell => cell != null && cell != pivot && cell.behaviourType == CellController.CellType.Default).ToArray();
                // The pop and score totals are read here so that only what the skill adds is
                // measured once the done state is left.
                int pokes = manager.StageManager.GameProgress.PokeCount.Sum();
                int score = manager.StageManager.GameProgress.Score;

                Assert.True(world.RunUntil(() => !world.IsIn<GameMainSkillDoneState>()));

                Assert.True(manager.StageManager.GameProgress.UseSkillCount >= 1);
                // The pop total may grow by more than the column, because cells that fall in
                // afterwards can link and pop too.
                Assert.True(manager.StageManager.GameProgress.PokeCount.Sum() - pokes >= column.Length);
                // Each popped cell of the column is expected to add at least 100 points.
                Assert.True(manager.StageManager.GameProgress.Score - score >= 100 * column.Length);
                // The column's area effect is the one of the (small) board's size.
                var effects = PuzzleWorld.Private<UnityEngine.Transform>(world.Scene.Get<SkillRunner>(), "skillEffectRoot");
                Assert.Contains(effects.Cast<UnityEngine.Transform>(), effect => effect.name == "skillAreaParticleVertical0effect(Clone)");
                Assert.Empty(world.Exceptions);
            }

            // A skill recolouring the whole board to red leaves its gimmicks (a row of locks) be.
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000, invokeCount: 1);
                // Row 6 holds locks with parameter 3, and every other cell uses the usual
                // five-value pattern.
                PuzzleMaster.Board(puzzle, (x, y) => y == 6 ? new long[] { 0, (long)CellController.CellType.Lock, 3 } : new long[] { (x + y / 3) % 5, 1, 0 });
                // The skill's master row is changed in place before sign-in, so the game loads it
                // as a recolouring of every cell.
                var skill = s.Master.active_skill.Single(k => k.id == PuzzleMaster.SkillId);
                skill.skill_type = (long)SkillEffectType.TransColor;
                skill.area_type = (long)SkillAreaType.All;
                skill.skill_param2 = 1;
            }))
            {
                var manager = world.Start(PuzzleMaster.StageId, auto: true);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainSkillDoneState>()));
                Assert.True(world.RunUntil(() => !world.IsIn<GameMainSkillDoneState>()));
                // At least one Lock cell must still be on the board after the recolouring.
                Assert.Contains(manager.DiscController.cellList, cell => cell.behaviourType == CellController.CellType.Lock);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AGuestCalledOnceFiveMovesAreMadePutsItsSkillOnTheBoard()
        {
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000);
                // In column x, rows 0 to 2 hold x % 5 while row 3 holds (x + 4) % 5. For x = 2
                // that is 2, 2, 2 and then 1, so each of the five moves pops exactly its three
                // cells.
                PuzzleMaster.Board(puzzle, (x, y) => new long[] { y < 3 ? x % 5 : (x + 1 + y) % 5, 1, 0 });
                // The guest's uid of 77 is the one Start is given below, and the card reuses the
                // stub master data's card and property ids.
                var card = new Dorvatro.Card { id = 70, uid = 77, card_id = Stubs.MasterData.CardId, card_property_id = Stubs.MasterData.CardPropertyId, level = 1, active_skill_level = 1, resource_idx = 1 };
                s.OtherUsers.Add(new Proto.ListUser { uid = 77, level = 9, name = "guest", leader = card });
            }))
            {
                // No auto flag is set, so only this test's swipes make moves.
                var manager = world.Start(PuzzleMaster.StageId, guest: 77);
                var guest = manager.GuestUIController;
                // Five moves, each the three cells at the foot of a column.
                for (int x = 2; x <= 6; x++)
                {
                    Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                    // The guest button stays inactive through the first four moves.
                    Assert.False(guest.IsActive);
                    world.Swipe(Enumerable.Range(0, 3).Select(y => manager.DiscGridController.GetCellByIndex(x, y)).ToArray());
                    // After the move in column x, x - 1 moves have been made: x = 2 leaves 19 and
                    // x = 6 leaves 15.
                    Assert.True(world.RunUntil(() => manager.StageManager.GameProgress.RemainTapCount == 20 - (x - 1)));
                }
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                Assert.True(guest.IsActive);
                // The skill cells are counted before the call, so the assertion measures exactly
                // one added cell.
                int skills = manager.DiscController.cellList.Count(cell => cell.behaviourType == CellController.CellType.Skill);
                guest.OnClickGuest();
                // The state is checked with no frame run, so the click switches to the guest-skill
                // state at once.
                Assert.True(world.IsIn<GameMainUseGuestSkillState>());

                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                Assert.Equal(skills + 1, manager.DiscController.cellList.Count(cell => cell.behaviourType == CellController.CellType.Skill));
                Assert.True(guest.Used);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void ACountdownTicksWithEachMoveFailsTheStageAtZeroAndTheContinueRewindsIt()
        {
            // The bomb starts at two moves, and the automatic player makes the moves.
            using (var world = new PuzzleWorld(s => Bomb(s, 2)))
            {
                var manager = world.Start(PuzzleMaster.StageId, auto: true);
                // Cells exist only after the rule state has built the board, so the Single lookup
                // waits for them.
                Assert.True(world.RunUntil(() => manager.DiscController.cellList.Count > 0));
                var bomb = manager.DiscController.cellList.Single(cell => cell.behaviourType == CellController.CellType.CountDown);
                // After the first move the bomb reads 1 and 19 moves are left.
                Assert.True(world.RunUntil(() => bomb.Behaviour.Param1 == 1));
                Assert.Equal(19, manager.StageManager.GameProgress.RemainTapCount);

                // The second move brings it to zero: the bomb fails the stage, and the automatic
                // player's fail state continues at once, adding the continue's moves and rewinding
                // the bomb.
                Assert.True(world.RunUntil(() => manager.StageManager.GameProgress.RemainTapCount > 19));
                // The fail happens at 18 moves left, and the continue adds 5, giving 23.
                Assert.Equal(18 + 5, manager.StageManager.GameProgress.RemainTapCount);
                // The bomb is reset to its starting two moves.
                Assert.Equal(2, bomb.Behaviour.Param1);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AnAmebaDividesIntoANeighbourAfterAMoveThatLeavesItAlone()
        {
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000);
                // The single Ameba cell sits at (5,6), away from column 2's move.
                PuzzleMaster.Board(puzzle, (x, y) => x == 5 && y == 6 ? new long[] { 0, (long)CellController.CellType.Ameba, 0 } : new long[] { (x + y / 3) % 5, 1, 0 });
            }))
            {
                // No auto flag is set, so the swipe below is the only move.
                var manager = world.Start(PuzzleMaster.StageId);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                Assert.Equal(1, manager.DiscController.cellList.Count(cell => cell.behaviourType == CellController.CellType.Ameba));
                world.Swipe(Enumerable.Range(0, 3).Select(y => manager.DiscGridController.GetCellByIndex(2, y)).ToArray());

                // Waiting for idle as well lets the turn's end, where the ameba divides, finish
                // before counting.
                Assert.True(world.RunUntil(() => manager.StageManager.GameProgress.RemainTapCount == 19 && world.IsIn<GameMainIdleState>()));
                Assert.Equal(2, manager.DiscController.cellList.Count(cell => cell.behaviourType == CellController.CellType.Ameba));
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AFailedStageOffersTheContinueWhichTakesItsCoinsAndGivesMoreMoves()
        {
            using (var world = new PuzzleWorld(s =>
            {
                Bomb(s);
                // Free and total coins are both set to 100, the text the continue dialog is
                // expected to show.
                s.Data.currency.free_coin = s.Data.currency.total_coin = 100;
            }))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                SetOffTheBomb(world, manager);

                // The bomb's last move fails the stage; the continue dialog shows the coins held.
                var dialog = world.Scene.Get<ContinueDialogController>();
                // The dialog's coin text is read from its private Text field.
                Assert.True(world.RunUntil(() => PuzzleWorld.Private<Text>(dialog, "coinCount").text == "100"));
                Assert.True(world.IsIn<GameMainLevelFailState>());
                // Paying for the continue with coins is the path under test.
                dialog.OnClickCoinButton();

                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                // One move was made, and the continue adds 5 to the 19 left.
                Assert.Equal(19 + 5, manager.StageManager.GameProgress.RemainTapCount);
                // The coins drop from 100 to 70, so this continue costs 30 here.
                Assert.Equal(70, UserService.StoredData.currency.total_coin);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AFailedStageGivenUpClosesThePuzzleOnTheServerAndRetiresTheGame()
        {
            using (var world = new PuzzleWorld(s => Bomb(s)))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                SetOffTheBomb(world, manager);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainLevelFailState>()));
                // The puzzle counts as started on the server before the give-up.
                Assert.True(PuzzleService.IsPuzzleStarted);

                // Retiring opens the give-up dialog, and its OK confirms the give-up.
                world.Scene.Get<ContinueDialogController>().OnClickRetireButton();
                world.Scene.Get<GiveupDialog>().OnClickOK();

                Assert.True(world.RunUntil(() => manager.IsGameRetire));
                Assert.False(PuzzleService.IsPuzzleStarted);
                var server = Core.CoreWorld.Server.State;
                // The server state is read under its own lock. The stage is expected to leave
                // status 3 there.
                lock (server) Assert.Equal(3, server.Data.puzzle.status);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AnEncoreGivenUpClosesTheEncoreOnTheServerAndRetiresTheGame()
        {
            using (var world = new PuzzleWorld(s =>
            {
                Bomb(s);
                PuzzleMaster.AddEncore(s);
            }))
            {
                // With auto set to false, the test's own swipe sets the bomb off.
                var manager = world.PrepareEncore(UserService.StoredData.encore_puzzle.Single(), auto: false);
                // The encore scene entry runs after the world is prepared, in the way the stage
                // briefing hands over.
                Menus2.MenusWorld.Run(new EncoreGameMain().InitializeWithArg(null));
                SetOffTheBomb(world, manager);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainLevelFailState>()));
                Assert.True(EncoreService.IsEncoreStarted);

                world.Scene.Get<ContinueDialogController>().OnClickRetireButton();
                world.Scene.Get<GiveupDialog>().OnClickOK();

                Assert.True(world.RunUntil(() => manager.IsGameRetire));
                Assert.False(EncoreService.IsEncoreStarted);
                var server = Core.CoreWorld.Server.State;
                // The encore's status on the server is expected to move away from 2.
                lock (server) Assert.NotEqual(2, server.Data.encore_puzzle.Single().status);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void ASwipeTakesThreeOrMoreLinkedCellsOfOneColourAndDraggingBackDropsTheLast()
        {
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000);
                // Plain five-value board: column 2 is 2, 2, 2, 3 from the bottom.
                PuzzleMaster.Board(puzzle, (x, y) => new long[] { (x + y / 3) % 5, 1, 0 });
                // A card with no interlude voice open, so a move has none to play.
                s.Data.card.Single().interlude_voice1 = 0;
            }))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                // Column 2: rows 0 to 2 of one colour, row 3 of the next.
                var column = Enumerable.Range(0, 4).Select(y => manager.DiscGridController.GetCellByIndex(2, y)).ToArray();
                var progress = manager.StageManager.GameProgress;

                // Two cells, or three dragged back to two, are no move.
                world.Swipe(column[0], column[1]);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                // Dragging from the third cell back to the second drops the third, leaving two
                // linked cells and so no move.
                world.Swipe(column[0], column[1], column[2], column[1]);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                // Neither failed swipe popped a cell or spent a move.
                Assert.Equal(0, progress.PokeCount.Sum());
                Assert.Equal(20, progress.RemainTapCount);

                // The cell of the other colour is not linked: three pop, for one move.
                world.Swipe(column);
                // Row 3 of column 2 holds value 3, so only the first three cells link.
                Assert.True(world.RunUntil(() => progress.RemainTapCount == 19 && world.IsIn<GameMainIdleState>()));
                Assert.Equal(3, progress.PokeCount.Sum());
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void ABoardWithNoMoveIsShuffledUntilItHasOne()
        {
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000);
                // A cell's value is (2x + y) % 5. Any two touching cells, diagonals included,
                // differ by 1, 2 or 3 before the modulo and so never match. For example, (0,0)=0,
                // (1,0)=2, (0,1)=1 and (1,1)=3. The board starts with no legal move.
                PuzzleMaster.Board(puzzle, (x, y) => new long[] { (2 * x + y) % 5, 1, 0 });
            }))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainShuffleState>()));
                // Selection is disabled while the shuffle runs.
                Assert.False(manager.DiscController.EnableSelect());

                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                Assert.True(manager.DiscController.EnableSelect());
                // The shuffle costs no move.
                Assert.Equal(20, manager.StageManager.GameProgress.RemainTapCount);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AStageEffectAskedForAgainGoesOnWhileItRunsAndStartsOverOnceStopped()
        {
            using (var world = new PuzzleWorld(s => PuzzleMaster.Add(s)))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                var runner = manager.SpineStageController.PostProcessEventRunner;
                // node holds the last index the wait saw, and 2 or more proves the effect has
                // moved past its start.
                int node = 0;
                runner.RunEventByName(PostProcessorEventType.Win);
                Assert.True(world.RunUntil(() => (node = PuzzleWorld.Private<int>(runner, "nodeIndex")) >= 2));
                // Asked for again while it runs, it goes on from the node it is at.
                runner.RunEventByName(PostProcessorEventType.Win);
                // The second request leaves the node index as it was.
                Assert.Equal(node, PuzzleWorld.Private<int>(runner, "nodeIndex"));

                // Once stopped, it starts over from its first node.
                runner.ForceStop();
                runner.RunEventByName(PostProcessorEventType.Win);
                // Right after the restart the index is back at 0, before any frame runs.
                Assert.Equal(0, PuzzleWorld.Private<int>(runner, "nodeIndex"));
                // A 60-frame limit shows that a restarted effect passes its first nodes quickly.
                Assert.True(world.RunUntil(() => PuzzleWorld.Private<int>(runner, "nodeIndex") >= 2, 60));
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void ThePuzzleSceneEntersTheTutorialOfAStageNotYetClearedAndTheRuleStateOnceItIsOrInAnEncore()
        {
            using (var world = new PuzzleWorld(s => PuzzleMaster.Add(s, tutorial: 3)))
            {
                // Prepare without Start leaves the rule-state choice to the GameMain2 sequence
                // that runs next.
                var manager = world.Prepare(PuzzleMaster.StageId);
                Menus2.MenusWorld.Run(new GameMain2().InitializeWithArg(null));
                // With tutorial 3 and no stored record of the stage, GameMain2 enters the
                // tutorial's own rule state.
                Assert.True(world.IsIn<Tutorial3.InitializeRuleState>());

                // An encore of it plays as an encore, with no tutorial.
                Menus2.MenusWorld.Run(new EncoreGameMain().InitializeWithArg(null));
                Assert.True(world.IsIn<GameMainInitializeRuleState>());
                Assert.Equal(GameType.Encore, manager.GameType);

                // A stored stage record with status 2 changes GameMain2's choice on the next run.
                UserService.StoredData.stage.Add(new Dorvatro.Stage { stage_id = PuzzleMaster.StageId, status = 2 });
                Menus2.MenusWorld.Run(new GameMain2().InitializeWithArg(null));
                Assert.True(world.IsIn<GameMainInitializeRuleState>());
                Assert.Equal(GameType.Default, manager.GameType);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AFinishedGameGoesOnToTheResultBehindAFadeAndARetiredOneBackToTheLessonLauncher()
        {
            using (var world = new PuzzleWorld(s => PuzzleMaster.Add(s)))
            {
                var manager = world.Start(PuzzleMaster.StageId);
                Assert.True(world.RunUntil(() => world.IsIn<GameMainIdleState>()));
                // finished is never handed the manager, so its IsDone reflects what DoneGame sets
                // outside this instance.
                var finished = new GameMain2();
                Assert.False(finished.IsDone());
                manager.DoneGame();
                Assert.True(finished.IsDone());
                Assert.Equal(Base.State.Next, finished.GetState());
                // Finishing sets up a transition controller for the fade.
                Assert.NotNull(finished.TransisionController);

                var retired = new GameMain2();
                manager.RetireGame();
                // A second, fresh GameMain2 instance observes the retire in the same way.
                Assert.True(retired.IsDone());
                Assert.Equal(Base.State.Jump, retired.GetState());
                // Retiring jumps to the named sequence rather than going on to the next one.
                Assert.Equal("livelessonlauncher", retired.GetNextSequenceName());
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void TheThirdTutorialPuzzleTakesOnlyASwipeOverTheWholeHighlightedLineThenPopsIt()
        {
            using (var world = new PuzzleWorld(s =>
            {
                var puzzle = PuzzleMaster.Add(s, missionValue: 1000000, tutorial: 3);
                // Row 4 from x = 2 to 6 holds 0. Every other cell holds 1 + (x + y) % 4, which
                // lies between 1 and 4, so the five-cell line is the only group of value 0.
                PuzzleMaster.Board(puzzle, (x, y) => new long[] { y == 4 && x >= 2 && x <= 6 ? 0 : 1 + (x + y) % 4, 1, 0 });
            }))
            {
                // The puzzle scene enters the tutorial's rule state; its opening talk (its terms
                // unknown to the I2 source, so blank) runs into the first highlight.
                var manager = world.Prepare(PuzzleMaster.StageId);
                // Open, whatever an earlier close left for the next overlay.
                TutorialManager.Reopen();
                Menus2.MenusWorld.Run(new GameMain2().InitializeWithArg(null));
                // The opening talk must reach its first explanation state before the background
                // can be tapped.
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial3.ExplainState01>()));
                // Each of its four lines waits for a tap on the tutorial's background.
                var background = PuzzleWorld.Private<Button>(TutorialManager.Instance, "bgButton");
                // Four taps cover the talk's four lines, and the highlight is not reached before
                // the last one.
                for (int taps = 0; taps < 4; taps++)
                {
                    Assert.True(world.RunUntil(() => background.enabled));
                    Assert.False(world.IsIn<Tutorial3.FirstHighlightState>());
                    // The click is sent straight to the button's pointer-click handlers through
                    // the event system.
                    ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    // The button turns off after each tap until the next line is ready.
                    Assert.True(world.RunUntil(() => !background.enabled));
                }
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial3.FirstHighlightState>()));
                // The highlighted line is row 4, from x = 2 to 6.
                var line = Enumerable.Range(2, 5).Select(x => manager.DiscGridController.GetCellByIndex(x, 4)).ToArray();
                int pokes = manager.StageManager.GameProgress.PokeCount.Sum();
                // The mask fades in before the highlighted line takes a touch; a swipe that stops
                // short of its end goes back to the highlight.
                UnityEngine.EngineLoop.RunFrames(60);
                // Three of the five cells stop short, so the state stays at the highlight, checked
                // here without running a frame.
                world.Swipe(line.Take(3).ToArray());
                Assert.True(world.IsIn<Tutorial3.FirstHighlightState>());
                // The mask's fade-in is waited out again before the full swipe.
                UnityEngine.EngineLoop.RunFrames(60);

                // The full line moves the tutorial to its tap state at once.
                world.Swipe(line);
                Assert.True(world.IsIn<Tutorial3.FirstTapState>());
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial3.ExplainState02>()));
                // Exactly the line's five cells popped.
                Assert.Equal(5, manager.StageManager.GameProgress.PokeCount.Sum() - pokes);
                Assert.Empty(world.Exceptions);
            }
        }
    }
}
