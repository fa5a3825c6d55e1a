// Stand-in for I2 Localization's LocalizedString: a term that turns into its translation in the
// current language when converted to a string.
namespace I2.Loc
{
    public struct LocalizedString
    {
        public string mTerm;

        public static implicit operator string(LocalizedString s)
        {
            return s.ToString();
        }

        public static implicit operator LocalizedString(string term)
        {
            return new LocalizedString { mTerm = term };
        }

        public override string ToString()
        {
            return LocalizationManager.GetTermTranslation(mTerm);
        }
    }
}
