/*
 * Builds scenario commands that play or stop ADX sounds. ADXPlaySound looks up its Arg1 name in
 * the sound settings to get a file name and the row holding the cue sheet name, while ADXPlayVoice
 * reads both straight from the scenario row. When a step fails, the constructor logs an error and
 * leaves the remaining values unassigned rather than throwing. ADXStop keeps a cue sheet bit mask
 * and stops the BGM, SE and voice channels whose bits are set.
 */
#region

using Assets.Scripts.Application.Cri;
using Utage;

#endregion

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    // サウンド再生
    // シナリオで指定した値から目的のサウンドの再生に必要な値を取得してコマンドオブジェクトを生成
    public class ADXPlaySound : ADXPlay
    {
        public ADXPlaySound(StringGridRow row, AdvSettingDataManager dataManager) : base(row)
        {
            var name = ParseCell<string>(AdvColumnName.Arg1);
            var data = dataManager.SoundSetting.FindData(name);
            if (data == null)
            {
                UnityEngine.Debug.LogError(ToErrorString(name + " is not contained in file setting"));
                // Returning here leaves FileName and CueSheet unassigned by this constructor, so a
                // missing setting is logged but still yields a command.
                return;
            }
            FileName = data.FileName;
            var stringCueSheet = data.RowData.ParseCell<string>(ColumnNameCueSheet);
            if (string.IsNullOrEmpty(stringCueSheet))
            {
                UnityEngine.Debug.LogError(ToErrorString(name + " is not definition of cuesheet"));
                return;
            }
            try
            {
                // Enum.Parse throws on a name that is not defined in CueSheetType, and the catch
                // turns that into a logged error.
                CueSheet = (CueSheetType) System.Enum.Parse(typeof (CueSheetType), stringCueSheet);
            }
            catch
            {
                UnityEngine.Debug.LogError(ToErrorString(stringCueSheet + " is invalid cuesheet name"));
            }
        }
    }

    // ボイス再生
    // シナリオで指定した値から目的のサウンドの再生に必要な値を取得してコマンドオブジェクトを生成
    public class ADXPlayVoice : ADXPlay
    {
        public ADXPlayVoice(StringGridRow row) : base(row)
        {
            FileName = ParseCell<string>(AdvColumnName.Voice);
            var stringCueSheet = ParseCell<string>(ColumnNameCueSheet);
            try
            {
                // A missing cue sheet cell gives null or empty here, which makes Enum.Parse throw,
                // so it ends up in the same logged error.
                CueSheet = (CueSheetType) System.Enum.Parse(typeof (CueSheetType), stringCueSheet);
            }
            catch
            {
                UnityEngine.Debug.LogError(ToErrorString(stringCueSheet + " is invalid cuesheet name"));
            }
        }
    }

    // サウンド停止
    public class ADXStop : ADXCommand
    {
        // コンストラクタ
        public ADXStop(StringGridRow row, CueSheetType target) : base(row)
        {
            Target = target;
        }

        // コンストラクタ
        public ADXStop(StringGridRow row) : base(row)
        {
            Target = 0;
            // Every defined value is ORed into Target, so with BGM, SE and Voice defined, all
            // three checks in DoCommand pass and every channel stops.
            foreach (CueSheetType cueSheet in System.Enum.GetValues(typeof (CueSheetType)))
            {
                Target |= cueSheet;
            }
        }

        // 停止対象
        private CueSheetType Target { get; set; }

        // コマンドの実行
        protected override void DoCommand(AdvEngine engine, Sound sound)
        {
            // Each test checks that all bits of that flag are present in Target, so a mask built
            // by the single-target constructor stops just that channel.
            if ((Target & CueSheetType.BGM) == CueSheetType.BGM)
            {
                sound.StopBgm(false);
            }
            if ((Target & CueSheetType.SE) == CueSheetType.SE)
            {
                sound.StopSe(false);
            }
            if ((Target & CueSheetType.Voice) == CueSheetType.Voice)
            {
                sound.StopVoice(false);
            }
        }
    }
}
