/*
 * Tab bar. Awake hooks each TabButton's click to ChangeAt with its list index and shows only the
 * inspector-chosen tab as active. ChangeAt then swaps the on/off objects of the old and new tab,
 * stores the index and publishes it. The initial selection is never published, only later changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Application.UI
{
  public class UITab : MonoBehaviour
  {
    [SerializeField]
    private int tabIndex;
    [SerializeField]
    private List<TabButton> tabs = null;

    

    private Subject<int> changeTabSubject = new Subject<int>();

    //TabButtonクラス
    [Serializable]
    private class TabButton
    {
      public Transform rootObj;
      public GameObject offObj;
      public GameObject onObj;
      public Button button;

      public void Initialize(int index, Action<int> callback)
      {
        // The lambda captures this button's index, so every click reports its own position in the
        // list.
        button.OnClickAsObservable().Subscribe(_ => callback(index));
      }
      public void Active(bool active)
      {
        if (onObj != null) onObj.SetActive(active);
        if (offObj != null) offObj.SetActive(!active);

        // rootObjが指定されている場合は、アクティブ中のボタンを最後尾へ
        if (active == true && rootObj != null) rootObj.SetAsLastSibling();
      }
    }

    public int TabIndex { get { return this.tabIndex; } }
    public System.IObservable<int> OnTabChangedObservable { get { return this.changeTabSubject; } }

    public void ChangeAt(int index)
    {
      // Selecting the current tab again does nothing and emits nothing.
      if (this.tabIndex == index)
      {
        return;
      }

      if (index < tabs.Count)
      {
        this.tabs[this.tabIndex].Active(false);
        this.tabs[index].Active(true);

        this.tabIndex = index;
        // Emitted after tabIndex is stored, so subscribers reading TabIndex see the new tab.
        this.changeTabSubject.OnNext(index);
      }
      else
      {
        Debug.LogErrorFormat("index out of range {0}.", index);
      }
    }

    /// <summary>
    /// 指定したタブボタンのインタラクト切り替え
    /// </summary>
    public void ChangeButtonInteractableAt(int index, bool isInteractable)
    {
      if (index < tabs.Count)
      {
        tabs[index].button.interactable = isInteractable;
      }
      else
      {
        Debug.LogErrorFormat("index out of range {0}.", index);
      }
    }

    private void Awake()
    {
      // 初期化
      for (int i = 0; i < this.tabs.Count; i++)
      {
        this.tabs[i].Initialize(i, this.ChangeAt);
        this.tabs[i].Active(i == this.tabIndex);
      }
    }
  }
}
