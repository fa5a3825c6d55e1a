using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Random;
using Xunit;

namespace Games.Tests.Core
{
    // The seeded random numbers Boot starts (seed 10): the same seed gives the same draws, and the
    // puzzle's stream and the menus' stream do not move each other.
    public class RandomTests
    {
        [Fact]
        public void ASeedRepeatsBothStreamsAndTheStreamsStayApart()
        {
            var random = Singleton<RandXorShift>.Instance;
            random.Seed(10);
            var game = Enumerable.Range(0, 8).Select(_ => random.Game.Next(1000)).ToArray();
            var menu = Enumerable.Range(0, 8).Select(_ => random.Menu.Next(1000)).ToArray();

            random.Seed(10);
            var menuFirst = Enumerable.Range(0, 8).Select(_ => random.Menu.Next(1000)).ToArray();
            var gameAfter = Enumerable.Range(0, 8).Select(_ => random.Game.Next(1000)).ToArray();

            Assert.Equal(game, gameAfter);
            Assert.Equal(menu, menuFirst);
            Assert.NotEqual(game, menu);
            Assert.All(game.Concat(menu), n => Assert.InRange(n, 0, 999));
            Assert.Equal(5, random.Game.Next(5, 5));
        }
    }
}
