/*
 * Maps each ButtonType to an outline Color by passing one of five fixed six-digit hex strings
 * through ConvertColorFromHtmlString, which turns them into opaque Unity colors; any unmatched
 * type gets white.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Util
{
  /// <summary>
  /// UIに関係する便利クラス
  /// this is utility class for UI helper.
  /// </summary>
  public class UIUtility
  {
    public readonly static string acceptOutlineColor = "6769da";
    public readonly static string neutralOutlineColor = "6997ea";
    public readonly static string negativeOutlineColor = "9f364b";
    public readonly static string cancelOutlineColor = "df83b5";
    public readonly static string disableOutlineColor = "3a3a3a";

    public static Color GetOutlineColor(ButtonType type)
    {
      switch (type)
      {
        case ButtonType.ACCEPT:
          return ConvertColorFromHtmlString(acceptOutlineColor);
        case ButtonType.CANCEL:
          return ConvertColorFromHtmlString(cancelOutlineColor);
        case ButtonType.DISABLE:
          return ConvertColorFromHtmlString(disableOutlineColor);
        case ButtonType.NEGATIVE:
          return ConvertColorFromHtmlString(negativeOutlineColor);
        case ButtonType.NEUTRAL:
          return ConvertColorFromHtmlString(neutralOutlineColor);
        default:
          break;
      }
      // Reached for any ButtonType value without a case above; the fallback colour is white.
      return Color.white;
    }

    public static Color ConvertColorFromHtmlString(string code)
    {
      Color color = Color.white;
      // Builds "#" + code + "ff", so a six-digit code such as abcdef is read as #abcdefff
      // (RRGGBBAA with full alpha); both branches return whatever TryParseHtmlString wrote to
      // color.
      if (ColorUtility.TryParseHtmlString(string.Format("#{0}{1}", code, "ff"), out color))
      {
        return color;
      }
      return color;
    }
  }
}
