// Stand-in for Utage's command bases: AdvCommand (one scenario row, its cells parsed by column) and
// AdvCommandEffectBase (a command that works on a target object and may wait for its effect), with
// the parser hook through which the game makes its own commands.
using UnityEngine;

namespace Utage
{
    public enum AdvCommandWaitType
    {
        ThreadWait,
        PageWait,
        NoWait,
    }

    public abstract class AdvCommand
    {
        protected AdvCommand(StringGridRow row)
        {
            RowData = row;
        }

        public StringGridRow RowData { get; private set; }

        /// <summary>The scenario thread running this command.</summary>
        public AdvScenarioThread CurrentTread { get; internal set; }

        public abstract void DoCommand(AdvEngine engine);

        /// <summary>Ids of commands to put right after this one, made from the same row; next is the command that follows, or null.</summary>
        public virtual string[] GetExtraCommandIdArray(AdvCommand next)
        {
            return null;
        }

        /// <summary>True while the scenario must wait on this command.</summary>
        public virtual bool Wait(AdvEngine engine)
        {
            return false;
        }

        public bool IsEmptyCell(AdvColumnName name)
        {
            return RowData == null || RowData.IsEmptyCell(name.ToString());
        }

        public bool IsEmptyCell(string name)
        {
            return RowData == null || RowData.IsEmptyCell(name);
        }

        public T ParseCell<T>(AdvColumnName name)
        {
            return RowData.ParseCell<T>(name.ToString());
        }

        public T ParseCell<T>(string name)
        {
            return RowData.ParseCell<T>(name);
        }

        public T ParseCellOptional<T>(AdvColumnName name, T defaultVal)
        {
            return RowData == null ? defaultVal : RowData.ParseCellOptional(name.ToString(), defaultVal);
        }

        public T ParseCellOptional<T>(string name, T defaultVal)
        {
            return RowData == null ? defaultVal : RowData.ParseCellOptional(name, defaultVal);
        }

        public string ToErrorString(string msg)
        {
            return RowData == null ? msg : RowData.ToErrorString(msg);
        }
    }

    public abstract class AdvCommandEffectBase : AdvCommand
    {
        protected string targetName;
        protected AdvEffectManager.TargetType targetType;
        protected AdvCommandWaitType waitType = AdvCommandWaitType.ThreadWait;
        private bool isComplete;

        protected AdvCommandEffectBase(StringGridRow row) : base(row)
        {
            OnParse();
        }

        /// <summary>Reads the target and the wait type; by default from Arg1 and WaitType.</summary>
        protected virtual void OnParse()
        {
            ParseEffectTarget(AdvColumnName.Arg1);
            ParseWait(AdvColumnName.WaitType);
        }

        protected void ParseEffectTarget(AdvColumnName columnName)
        {
            targetName = ParseCellOptional(columnName, string.Empty);
            targetType = AdvEffectManager.TargetType.Default;
        }

        protected void ParseWait(AdvColumnName columnName)
        {
            waitType = ParseCellOptional(columnName, AdvCommandWaitType.ThreadWait);
        }

        public override void DoCommand(AdvEngine engine)
        {
            isComplete = false;
            OnStartEffect(engine.EffectManager.FindTarget(targetType, targetName), engine, CurrentTread);
        }

        protected abstract void OnStartEffect(GameObject target, AdvEngine engine, AdvScenarioThread thread);

        /// <summary>Called by the effect when it is over.</summary>
        protected void OnComplete(AdvScenarioThread thread)
        {
            isComplete = true;
        }

        public override bool Wait(AdvEngine engine)
        {
            return waitType != AdvCommandWaitType.NoWait && !isComplete;
        }
    }

    public static class AdvCommandParser
    {
        public delegate void CreateCustomCommandFromID(string id, StringGridRow row, AdvSettingDataManager dataManager, ref AdvCommand command);

        /// <summary>Asked first for every command row parsed; a handler that sets the command replaces the built-in one.</summary>
        public static CreateCustomCommandFromID OnCreateCustomCommandFromID;

        static AdvCommandParser()
        {
            EngineLoop.Resetting += () => OnCreateCustomCommandFromID = null;
        }

        /// <summary>The command for a row: the game's own when a handler makes one, else a built-in one, else null.</summary>
        public static AdvCommand CreateCommand(string id, StringGridRow row, AdvSettingDataManager dataManager)
        {
            AdvCommand command = null;
            OnCreateCustomCommandFromID?.Invoke(id, row, dataManager, ref command);
            if (command != null)
            {
                return command;
            }
            switch (id)
            {
                case "":
                case "Text":
                    return new AdvCommandText(row);
                case "Jump":
                    return new AdvCommandJump(row);
                case "Selection":
                    return new AdvCommandSelection(row);
                case "Wait":
                    return new AdvCommandWait(row);
                case "Param":
                    return new AdvCommandParam(row);
                case "End":
                    return new AdvCommandEnd(row);
                case "Bg":
                    return new AdvCommandBg(row, dataManager);
                default:
                    return null;
            }
        }
    }
}
