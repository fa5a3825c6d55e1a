/*
 * Shows a birthplace by passing its string form to the base class's SetText.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public class BirthplaceDisplay : TextDisplayBase
    {
        public void SetBirthplace(Birthplace value)
        {
            SetText(ConvertToString(value));
        }

        private static string ConvertToString(Birthplace source)
        {
            return source.ToString();
        }
    }
}
