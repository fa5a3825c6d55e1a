// Stand-in for Utage's uGUI side: the UI manager that takes the player's input for the page, the
// message window that shows the page's text, the novel text component and the choice buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Utage
{
    public class AdvUiManager : MonoBehaviour
    {
        [SerializeField]
        protected AdvEngine engine;

        public AdvEngine Engine => engine ? engine : (engine = FindObjectOfType<AdvEngine>());

        /// <summary>True after input in the current wait, until cleared.</summary>
        public bool IsInputTrig { get; protected set; }

        public void ClearPointerDown()
        {
            IsInputTrig = false;
        }
    }

    public class AdvUguiManager : AdvUiManager, IPointerDownHandler
    {
        public enum UiStatus
        {
            Default,
            Backlog,
            HideMessageWindow,
        }

        [SerializeField]
        protected AdvUguiSelectionManager selection;

        public UiStatus Status { get; set; }

        public virtual bool IsShowingMessageWindow { get; protected set; } = true;

        protected virtual void Update()
        {
            if (Status == UiStatus.Default && IsShowingMessageWindow)
            {
                Engine.Page.UpdateText();
            }
        }

        /// <summary>A tap: the page stops waiting.</summary>
        public virtual void OnPointerDown(PointerEventData data)
        {
            if (Status == UiStatus.Default)
            {
                Engine.Page.InputSendMessage();
                IsInputTrig = true;
            }
        }
    }

    public class AdvUguiMessageWindow : MonoBehaviour
    {
        [SerializeField]
        protected UguiNovelText text;

        [SerializeField]
        protected Text nameText;

        public AdvMessageWindowManager WindowManager { get; private set; }

        public virtual void OnInit(AdvMessageWindowManager windowManager)
        {
            WindowManager = windowManager;
            Clear();
        }

        public virtual void OnReset()
        {
            Clear();
        }

        public virtual void OnChangeCurrent(bool isCurrent)
        {
        }

        public virtual void OnChangeActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        public virtual void OnTextChanged(AdvMessageWindow window)
        {
            if (text)
            {
                text.text = window.Text;
            }
            if (nameText)
            {
                nameText.text = window.NameText;
            }
        }

        protected virtual void Clear()
        {
            if (text)
            {
                text.text = string.Empty;
            }
            if (nameText)
            {
                nameText.text = string.Empty;
            }
        }
    }

    /// <summary>Utage's text component for novel text; shown whole, as a Text.</summary>
    public class UguiNovelText : Text
    {
    }

    /// <summary>One choice button: clicking it chooses its data.</summary>
    public class AdvUguiSelection : MonoBehaviour, IPointerClickHandler
    {
        public AdvSelection Data { get; private set; }

        private AdvEngine engine;

        public void Init(AdvSelection data, AdvEngine engine)
        {
            Data = data;
            this.engine = engine;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            engine.SelectionManager.Select(Data);
        }
    }

    /// <summary>Puts a choice button (a copy of the prototype) under this object for each choice shown.</summary>
    public class AdvUguiSelectionManager : MonoBehaviour
    {
        [SerializeField]
        protected AdvEngine engine;

        [SerializeField]
        protected GameObject prefab;

        private readonly List<GameObject> items = new List<GameObject>();

        public AdvEngine Engine => engine ? engine : (engine = FindObjectOfType<AdvEngine>());

        public IEnumerable<GameObject> Items => items;

        private void Start()
        {
            Engine.SelectionManager.OnBeginShow.AddListener(Show);
            Engine.SelectionManager.OnSelected.AddListener(_ => ClearItems());
        }

        private void Show(AdvSelectionManager manager)
        {
            ClearItems();
            foreach (var data in manager.Selections)
            {
                var item = prefab ? Instantiate(prefab, transform) : new GameObject("Selection", typeof(AdvUguiSelection));
                item.transform.SetParent(transform, false);
                item.SetActive(true);
                var selection = item.GetComponent<AdvUguiSelection>() ?? item.AddComponent<AdvUguiSelection>();
                selection.Init(data, Engine);
                items.Add(item);
            }
        }

        private void ClearItems()
        {
            foreach (var item in items)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            items.Clear();
        }
    }

    /// <summary>Lists lent out for one use and given back.</summary>
    public static class ListPool<T>
    {
        private static readonly Stack<List<T>> pool = new Stack<List<T>>();

        public static List<T> Get()
        {
            return pool.Count > 0 ? pool.Pop() : new List<T>();
        }

        public static void Release(List<T> toRelease)
        {
            toRelease.Clear();
            pool.Push(toRelease);
        }
    }
}
