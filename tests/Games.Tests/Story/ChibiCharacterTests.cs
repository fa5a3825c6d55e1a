/*
 * A ChibiCharacterController is built on a freshly reset engine loop with two motions attached,
 * and its sequences are assembled from tuples of command type and arguments. StartSequence runs
 * commands at once up to the first wait, and the engine loop's frames carry the rest. The theory
 * instead goes through a menus world, requests the resource list, and jumps to home before a
 * card's chibi is created.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.ChibiCharacter.Sequence;
using Assets.Scripts.Application.ChibiCharacter.Sequence.Command;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus;
using Games.Tests.Menus2;
using UnityEngine;
using Xunit;

namespace Games.Tests.Story
{
    // A chibi character as the puzzle and the tutorials make one: a skeleton built from its motion
    // JSONs, its sequences of commands decoded, and a sequence played on the frame loop; a card's
    // chibi on home, its personality's sequences and motions from the common bundle.
    public class ChibiCharacterTests
    {
        /// <summary>
        /// A minimal skeleton: one root bone, one body slot, and a "main" animation whose rotate
        /// timeline runs from 0 to seconds, which sets the motion's length.
        /// </summary>
        static TextAsset Motion(string name, float seconds)
        {
            // The invariant culture keeps the decimal point a dot, so the JSON still parses under
            // a comma locale.
            var json = "{\"bones\":[{\"name\":\"root\"}],\"slots\":[{\"name\":\"body\",\"bone\":\"root\",\"attachment\":\"Body_M\"}],"
                + "\"animations\":{\"main\":{\"bones\":{\"root\":{\"rotate\":[{\"time\":0},{\"time\":" + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}]}}}}}";
            return new TextAsset(json) { name = name };
        }

        static ChibiCharacterSequence Sequence(string name, params (CommandType type, string[] args)[] commands)
        {
            var sequence = ScriptableObject.CreateInstance<ChibiCharacterSequence>();
            sequence.name = name;
            sequence.dataList = commands.Select(c => new ChibiCharacterSequence.SequenceCommand { commandType = c.type, Args = c.args.ToList() }).ToList();
            return sequence;
        }

        /// <summary>
        /// Resetting first means the frame counts a test runs start on a fresh loop; the skeleton
        /// component goes on before the controller.
        /// </summary>
        static ChibiCharacterController Character(params ChibiCharacterSequence[] sequences)
        {
            EngineLoop.Reset();
            var go = new GameObject("chibi");
            go.AddComponent<SkeletonAnimationEx>();
            var chibi = go.AddComponent<ChibiCharacterController>();
            // Motions carry the sd_ch_01@ prefix, while sequences name them by their short names
            // "walk" and "idle".
            chibi.AttachAnimationJson(new[] { Motion("sd_ch_01@walk", 0.5f), Motion("sd_ch_01@idle", 1f) });
            chibi.SeqResourceList = sequences.ToList();
            return chibi;
        }

        [Fact]
        public void AWalkPlaysItsMotionMovesTheCharacterAndReturnsToIdleWhenTheMotionEnds()
        {
            var chibi = Character(
                Sequence("Move", (CommandType.PlayAnimationByName, new[] { "walk" }), (CommandType.MoveTransform, new[] { "3", "1", "0" }), (CommandType.WaitAnimation, new string[0]), (CommandType.BackToBaseSequence, new string[0])),
                Sequence("Idle", (CommandType.PlayAnimationByName, new[] { "idle" }), (CommandType.WaitTime, new[] { "2" }), (CommandType.LoopCurrentSequence, new string[0])));

            chibi.StartSequence("Move");

            // Both hold as soon as StartSequence returns, so every command before WaitAnimation
            // ran within that call.
            Assert.Equal("sd_ch_01@walk", chibi.AnimeName);
            Assert.Equal(new Vector3(3, 1, 0), chibi.transform.localPosition);
            // The walk lasts 0.5 seconds: after 20 frames it still plays, and within 40 more
            // BackToBaseSequence has the character on its idle motion.
            EngineLoop.RunFrames(20);
            Assert.Equal("sd_ch_01@walk", chibi.AnimeName);
            Assert.True(EngineLoop.RunUntil(() => chibi.AnimeName == "sd_ch_01@idle", 40));
        }

        [Fact]
        public void ACommandShortOfArgumentsIsPassedOverAndAChangeGoesOnWithTheNamedSequence()
        {
            // WaitTime has no argument, so it is passed over; ChangeSequence then moves to Idle,
            // and the MoveTransform after it is never reached.
            var chibi = Character(
                Sequence("Jump", (CommandType.WaitTime, new string[0]), (CommandType.ChangeSequence, new[] { "Idle" }), (CommandType.MoveTransform, new[] { "9", "9", "9" })),
                Sequence("Idle", (CommandType.PlayAnimationByName, new[] { "idle" })));

            chibi.StartSequence("Jump");

            Assert.Equal("sd_ch_01@idle", chibi.AnimeName);
            Assert.Equal(Vector3.zero, chibi.transform.localPosition);
        }

        [Fact]
        public void ANamedEffectIsShownAtTheCharacterAndItsInstanceReusedOnceItHasStopped()
        {
            var chibi = Character(Sequence("Shine", (CommandType.PlayEffectByName, new[] { "spark" }), (CommandType.WaitTime, new[] { "1" }), (CommandType.PlayEffectByName, new[] { "spark" })));
            var pool = new GameObject("effects").AddComponent<ChibiCharacterResourceManager>();
            var prefab = new GameObject("spark");
            prefab.AddComponent<ParticleSystem>();
            pool.setupEffectResource(new List<GameObject> { prefab });
            chibi.transform.position = new Vector3(5, 0, 0);

            chibi.StartSequence("Shine");

            var shown = pool.GetComponentsInChildren<ParticleSystem>().Single();
            Assert.True(shown.gameObject.activeSelf);
            Assert.Equal(new Vector3(5, 0, 0), shown.transform.position);
            // Stopping the system lets the pool deactivate its instance on the next frame.
            shown.Stop();
            EngineLoop.RunFrame();
            Assert.False(shown.gameObject.activeSelf);
            // After the one-second wait, the second PlayEffectByName brings back that same
            // instance rather than making another.
            Assert.True(EngineLoop.RunUntil(() => shown.gameObject.activeSelf, 90));
            Assert.Single(pool.GetComponentsInChildren<ParticleSystem>(true));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void ACardsChibiOnHomePlaysIdleAndOnAChangeTheNextSequenceToItsAnimationsEnd(long personality)
        {
            // Each run sets the personality on the only member in master data.
            using (new MenusWorld(state => state.Master.member.Single().personality = personality))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using (OptionTests.Jump("home", HomeTests.Place))
                {
                    HomeTests.placed = null;
                    Assert.True(EngineLoop.RunUntil(HomeTests.Started, 600));
                    ChibiCharacterController chibi = null;
                    // CreateCharacter is run to its end by MenusWorld.Run, and the controller
                    // comes back through the callback.
                    MenusWorld.Run(ChibiCharacterController.CreateCharacter(UserService.StoredData.card.Single(), made => chibi = made));

                    chibi.StartSequence("Idle");
                    // Here the bundle's animation names are the sequence names themselves, and the
                    // change from Idle leads to Move.
                    Assert.Equal("Idle", chibi.AnimeName);
                    chibi.ChangeSequence();
                    Assert.Equal("Move", chibi.CurrentSequenceName);
                    Assert.Equal("Move", chibi.AnimeName);
                    Assert.True(EngineLoop.RunUntil(() => chibi.AnimationEnd, 60));
                }
            }
        }
    }
}
