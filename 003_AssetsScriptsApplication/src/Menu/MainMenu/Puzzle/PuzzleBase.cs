namespace Assets.Scripts.Application.Menu.MainMenu.Puzzle
{
    public abstract class PuzzleBase
    {
        /// <summary>
        /// How a puzzle ends, as the server's battle_end_type: against the clock or after a number
        /// of moves.
        /// </summary>
        public enum BattleEndType
        {
            Time = 1,
            Count = 2,
        }
    }
}
