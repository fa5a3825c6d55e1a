// Stand-in for I2 Localization's TermsPopup: marks a string field that holds a term, for the
// editor's term picker. Nothing reads it at run time.
using UnityEngine;

namespace I2.Loc
{
    public class TermsPopup : PropertyAttribute
    {
    }
}
