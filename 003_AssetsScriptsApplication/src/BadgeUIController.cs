/*
 * Shows a badge with either a number or an exclamation mark, and hides it when there is nothing to
 * show. Awake hides the badge unless one of the Initialize methods has already run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バッジ（新規ページ表示への誘導）
/// </summary>
public class BadgeUIController : MonoBehaviour
{
    #region SerializeField
    // テキスト
    [SerializeField]
    private Text text;
    #endregion SerializeField

    // Initialize メソッドが呼ばれたかどうか
    private bool isInitialized;


    #region UnityMethod
    private void Awake()
    {
        // Calling an Initialize method on an inactive object activates it, which runs Awake right
        // away. The flag stops Awake from hiding a badge that was just set up.
        if (!isInitialized)
        {
            HideBadge();
        }
    }
    #endregion UnityMethod


    #region PublicMethod
    /// <summary>
    /// バッジを非表示にします
    /// </summary>
    public void HideBadge()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// バッジのセットアップ（数値）
    /// </summary>
    /// <param name="count">数値</param>
    public void InitializeCount(int count)
    {
        // 数が0の場合は非表示にする
        if (count == 0)
        {
            // Only zero hides the badge; negative counts are still shown.
            HideBadge();
            return;
        }
        // The flag must be set before SetActive(true), because that call can run Awake
        // immediately.
        isInitialized = true;
        gameObject.SetActive(true);

        text.text = count.ToString();
        text.fontStyle = FontStyle.Normal;
    }

    /// <summary>
    /// バッジのセットアップ（感嘆符）
    /// </summary>
    public void InitializeExclamation()
    {
        isInitialized = true;
        gameObject.SetActive(true);

        text.text = "！";
        text.fontStyle = FontStyle.Italic;
    }
    #endregion PublicMethod
}
