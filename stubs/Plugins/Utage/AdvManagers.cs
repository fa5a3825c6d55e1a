// Stand-in for Utage's page, config, parameter, selection, message window and setting managers:
// they keep the state of the running scenario for its commands and its UI.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Utage
{
    /// <summary>The text page being shown: its name and text, and whether it waits for the player's input.</summary>
    public class AdvPage
    {
        private readonly AdvEngine engine;

        internal AdvPage(AdvEngine engine)
        {
            this.engine = engine;
        }

        public string NameText { get; private set; }
        public string TextData { get; private set; }
        public bool IsNoClear { get; set; }
        public bool IsWaitingInputCommand { get; set; }

        /// <summary>True while a text page waits for input (never while skipping).</summary>
        public bool IsWaitingInput { get; private set; }

        internal void SetText(string nameText, string text)
        {
            NameText = nameText;
            TextData = text;
            IsWaitingInput = !CheckSkip();
            engine.MessageWindowManager.ChangeText(nameText, text);
        }

        /// <summary>Text is shown whole at once, so there is nothing to type out.</summary>
        public void UpdateText()
        {
        }

        /// <summary>The player's input: the page stops waiting.</summary>
        public void InputSendMessage()
        {
            IsWaitingInput = false;
            IsWaitingInputCommand = false;
        }

        public bool CheckSkip()
        {
            return engine.Config.IsSkip;
        }

        public float ToSkippedTime(float time)
        {
            return CheckSkip() ? 0f : time;
        }
    }

    public class AdvConfig
    {
        public bool IsSkip { get; set; }

        public void StopSkipInSelection()
        {
            IsSkip = false;
        }
    }

    /// <summary>The scenario's named parameters.</summary>
    public class AdvParamManager
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public bool TrySetParameter(string key, object value)
        {
            parameters[key] = value;
            return true;
        }

        public bool TryGetParameter(string key, out object value)
        {
            return parameters.TryGetValue(key, out value);
        }
    }

    /// <summary>One choice: its row, text and the label it jumps to.</summary>
    public class AdvSelection
    {
        public AdvSelection(StringGridRow row, string jumpLabel, string text)
        {
            RowData = row;
            JumpLabel = jumpLabel;
            Text = text;
        }

        public StringGridRow RowData { get; private set; }
        public string JumpLabel { get; private set; }
        public string Text { get; private set; }
    }

    public class AdvSelectionManager
    {
        public class SelectionEvent : UnityEvent<AdvSelectionManager>
        {
        }

        public SelectionEvent OnBeginShow = new SelectionEvent();
        public SelectionEvent OnSelected = new SelectionEvent();

        public readonly List<AdvSelection> Selections = new List<AdvSelection>();

        public bool IsShowing { get; private set; }
        public bool IsSelected { get; private set; }
        public AdvSelection Selected { get; private set; }

        /// <summary>True while choices are shown and none is chosen.</summary>
        public bool IsWaitInput => IsShowing && !IsSelected;

        internal void AddSelection(AdvSelection selection)
        {
            Selections.Add(selection);
        }

        internal void Show()
        {
            IsShowing = true;
            OnBeginShow.Invoke(this);
        }

        /// <summary>The player's choice.</summary>
        public void Select(AdvSelection selection)
        {
            Selected = selection;
            IsSelected = true;
            OnSelected.Invoke(this);
        }

        internal void Clear()
        {
            Selections.Clear();
            IsShowing = false;
            IsSelected = false;
            Selected = null;
        }
    }

    /// <summary>The text of the message window: speaker name and text.</summary>
    public class AdvMessageWindow
    {
        public string NameText { get; internal set; } = string.Empty;
        public string Text { get; internal set; } = string.Empty;
    }

    /// <summary>Hands the page's text to the message windows in the scene.</summary>
    public class AdvMessageWindowManager
    {
        private readonly List<AdvUguiMessageWindow> windows = new List<AdvUguiMessageWindow>();

        public AdvMessageWindow CurrentWindow { get; } = new AdvMessageWindow();

        internal void Init()
        {
            windows.Clear();
            windows.AddRange(Object.FindObjectsOfType<AdvUguiMessageWindow>());
            foreach (var window in windows)
            {
                window.OnInit(this);
            }
        }

        internal void ChangeText(string nameText, string text)
        {
            CurrentWindow.NameText = nameText;
            CurrentWindow.Text = text;
            foreach (var window in windows)
            {
                if (window)
                {
                    window.OnTextChanged(CurrentWindow);
                }
            }
        }

        /// <summary>Empties the windows.</summary>
        public void OnClear()
        {
            CurrentWindow.NameText = string.Empty;
            CurrentWindow.Text = string.Empty;
            foreach (var window in windows)
            {
                if (window)
                {
                    window.OnReset();
                }
            }
        }
    }

    public class AdvSoundSettingData
    {
        public string Key { get; internal set; }
        public string FileName { get; internal set; }
        public StringGridRow RowData { get; internal set; }
    }

    /// <summary>The sound setting sheet: a file name (and more columns) for each label.</summary>
    public class AdvSoundSetting
    {
        private readonly Dictionary<string, AdvSoundSettingData> data = new Dictionary<string, AdvSoundSettingData>();

        internal void Read(StringGrid grid)
        {
            foreach (var row in grid.Rows)
            {
                var key = row.Cell("Label");
                if (key.Length > 0)
                {
                    data[key] = new AdvSoundSettingData { Key = key, FileName = row.Cell("FileName"), RowData = row };
                }
            }
        }

        public AdvSoundSettingData FindData(string label)
        {
            return label != null && data.TryGetValue(label, out var found) ? found : null;
        }
    }

    public class AdvSettingDataManager
    {
        internal const string SoundSheetName = "Sound";

        public AdvSoundSetting SoundSetting { get; } = new AdvSoundSetting();
    }
}
