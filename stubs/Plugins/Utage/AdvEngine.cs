// Stand-in for Utage's story engine, AdvEngine: boots from imported scenario sheets, lets the
// game's custom command managers hook the parser, and runs the commands of the main scenario thread
// on the frame loop, one after another, waiting while a command asks it to. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Utage
{
    /// <summary>Imported scenario sheets; a sheet named "Sound" is the sound setting (Label, FileName, CueSheet).</summary>
    public class AdvImportScenarios : ScriptableObject
    {
        public List<StringGrid> grids = new List<StringGrid>();
    }

    public class AdvScenarioThread
    {
        internal AdvScenarioThread(bool isMainThread)
        {
            IsMainThread = isMainThread;
        }

        public bool IsMainThread { get; private set; }
    }

    public class AdvEngine : MonoBehaviour
    {
        private const int MaxCommandsAFrame = 10000;

        [SerializeField]
        private AdvUiManager uiManager;

        private AdvPage page;
        private AdvConfig config;
        private AdvParamManager param;
        private AdvSelectionManager selectionManager;
        private AdvMessageWindowManager messageWindowManager;
        private AdvEffectManager effectManager;
        private AdvGraphicManager graphicManager;
        private AdvSettingDataManager settingDataManager;

        private readonly AdvScenarioThread mainThread = new AdvScenarioThread(true);
        private readonly List<AdvCommand> commands = new List<AdvCommand>();
        private readonly Dictionary<string, int> labels = new Dictionary<string, int>();
        private int nextCommand;
        private AdvCommand currentCommand;
        private bool isPlaying;

        public AdvPage Page => page ?? (page = new AdvPage(this));
        public AdvConfig Config => config ?? (config = new AdvConfig());
        public AdvParamManager Param => param ?? (param = new AdvParamManager());
        public AdvSelectionManager SelectionManager => selectionManager ?? (selectionManager = new AdvSelectionManager());
        public AdvMessageWindowManager MessageWindowManager => messageWindowManager ?? (messageWindowManager = new AdvMessageWindowManager());
        public AdvEffectManager EffectManager => effectManager ?? (effectManager = new AdvEffectManager(this));
        public AdvGraphicManager GraphicManager => graphicManager ?? (graphicManager = new AdvGraphicManager(this));
        public AdvSettingDataManager SettingDataManager => settingDataManager ?? (settingDataManager = new AdvSettingDataManager());

        public AdvUiManager UiManager => uiManager ? uiManager : (uiManager = FindObjectOfType<AdvUiManager>());

        public bool IsStarted { get; private set; }

        /// <summary>True once the scenario has run past its last command or an End command.</summary>
        public bool IsEndScenario { get; private set; }

        /// <summary>Boots the custom command managers on this object, then reads the scenario sheets into commands.</summary>
        public void BootFromExportData(AdvImportScenarios scenarios, string resourceDir)
        {
            // The resourceDir argument is never used in this stub, while Utage loads the
            // scenario's resource files from that directory.
            foreach (var manager in GetComponents<AdvCustomCommandManager>())
            {
                manager.OnBootInit();
            }
            MessageWindowManager.Init();
            commands.Clear();
            labels.Clear();
            foreach (var grid in scenarios.grids)
            {
                if (grid.Name == AdvSettingDataManager.SoundSheetName)
                {
                    SettingDataManager.SoundSetting.Read(grid);
                }
            }
            foreach (var grid in scenarios.grids)
            {
                if (grid.Name != AdvSettingDataManager.SoundSheetName)
                {
                    ReadScenario(grid);
                }
            }
            IsStarted = true;
        }

        private void ReadScenario(StringGrid grid)
        {
            foreach (var row in grid.Rows)
            {
                var id = row.Cell(AdvColumnName.Command.ToString()).Trim();
                if (id.StartsWith("*"))
                {
                    CloseSelections();
                    labels[id.Substring(1)] = commands.Count;
                    continue;
                }
                if (id.Length == 0 && row.IsEmptyCell(AdvColumnName.Text.ToString()) && row.IsEmptyCell(AdvColumnName.Arg1.ToString()))
                {
                    continue;
                }
                var command = AdvCommandParser.CreateCommand(id, row, SettingDataManager);
                if (command == null)
                {
                    Debug.LogError(row.ToErrorString("Unknown command " + id));
                    continue;
                }
                if (!(command is AdvCommandSelection))
                {
                    CloseSelections();
                }
                AddExtraCommands(command);
                commands.Add(command);
            }
            CloseSelections();
            AddExtraCommands(null);
        }

        /// <summary>Puts the extra commands that the last command asks for, given the next one, right after it.</summary>
        private void AddExtraCommands(AdvCommand next)
        {
            var last = commands.Count > 0 ? commands[commands.Count - 1] : null;
            var ids = last?.GetExtraCommandIdArray(next);
            if (ids == null)
            {
                return;
            }
            var at = commands.Count;
            foreach (var id in ids)
            {
                var extra = AdvCommandParser.CreateCommand(id, last.RowData, SettingDataManager);
                if (extra != null)
                {
                    commands.Add(extra);
                }
            }
            foreach (var label in new List<string>(labels.Keys))
            {
                if (labels[label] == at)
                {
                    labels[label] = commands.Count;
                }
            }
        }

        /// <summary>After a run of choices, the command that shows them and waits for the answer.</summary>
        private void CloseSelections()
        {
            if (commands.Count > 0 && commands[commands.Count - 1] is AdvCommandSelection)
            {
                commands.Add(new AdvCommandSelectionEnd());
            }
        }

        /// <summary>Plays the scenario from the label (without its leading '*').</summary>
        public void JumpScenario(string label)
        {
            label = label.TrimStart('*');
            if (!labels.TryGetValue(label, out var index))
            {
                Debug.LogError("Scenario label " + label + " is not found");
                return;
            }
            nextCommand = index;
            currentCommand = null;
            isPlaying = true;
            IsEndScenario = false;
        }

        internal void EndScenario()
        {
            isPlaying = false;
            currentCommand = null;
            IsEndScenario = true;
        }

        private void Update()
        {
            for (var count = 0; isPlaying && count < MaxCommandsAFrame; count++)
            {
                if (currentCommand != null)
                {
                    var command = currentCommand;
                    if (command.Wait(this))
                    {
                        return;
                    }
                    if (currentCommand == command)
                    {
                        currentCommand = null;
                    }
                    continue;
                }
                if (nextCommand >= commands.Count)
                {
                    EndScenario();
                    return;
                }
                currentCommand = commands[nextCommand++];
                currentCommand.CurrentTread = mainThread;
                currentCommand.DoCommand(this);
            }
        }
    }

    public class AdvCustomCommandManager : MonoBehaviour
    {
        /// <summary>Called when the engine boots, before the scenarios are read.</summary>
        public virtual void OnBootInit()
        {
        }
    }
}
