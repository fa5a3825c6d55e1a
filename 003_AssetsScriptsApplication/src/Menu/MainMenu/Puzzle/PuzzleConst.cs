namespace Assets.Scripts.Application.Menu.MainMenu.Puzzle
{
    public static class PuzzleConst
    {
        /// <summary>
        /// Panels 1 to 5 are the five attribute items.
        /// </summary>
        public const int LastItemPanel = 5;

        /// <summary>
        /// The girls' panels follow the items, 6 to 23.
        /// </summary>
        public const int GIRLS_MAX = 18;
    }
}
