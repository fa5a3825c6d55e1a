/*
 * Callbacks a message window exposes for init with a Utage manager, reset, state changes and text
 * updates.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///ウィンドウを管理するクラスから操作するためのインターフェース
///クラスの使い方は、AdvHighSpeedMessageWindowやAdvMessageWindowを参照
///</summary>
public interface IAdvMessageWindow
{
    /// <summary>
    /// A MonoBehaviour's inherited gameObject property satisfies this member without extra code.
    /// </summary>
    UnityEngine.GameObject gameObject { get;}
    void OnInit(Utage.AdvMessageWindowManager windowManager);
    void OnReset();

    void OnChangeCurrent(bool isCurrent);
    void OnChangeActive(bool isActive);

    void OnTextChanged(Utage.AdvMessageWindow window);
}
