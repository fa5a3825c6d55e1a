/*
 * Keeps the user's settings as a string-to-string dictionary stored with ZeroFormatter in
 * localsave.dat under Unity's persistentDataPath. LoadLocalSaveData has to run first, since the
 * getters and SetSaveData read the dictionary without a null check. Changes only mark a dirty
 * flag; SaveLocalSaveData writes the file on a thread-pool task when that flag is set, and one
 * lock object guards the dictionary and flag for loading, setting, deleting, clearing and writing.
 * Typed getters turn missing or unparsable values into 0, false or a caller-given default.
 */
using Assets.Scripts.Application.DesignPattern;
using LitJson;
using ZeroFormatter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using UnityEngine;
namespace Assets.Scripts.Application
{
    /// <summary>
    /// ローカルセーブデータ管理
    /// </summary>
    class LocalSaveData : Singleton<LocalSaveData>
    {
        /// <summary>プレフスキーをまとめた列挙</summary>
        public static readonly string KeyGyroOff = "GyroOff";
        /// <summary>
        /// These strings are the keys written into the file, so changing one leaves values saved
        /// under the old string unreachable through the field.
        /// </summary>
        public static readonly string KeyPowerSaveing = "PowerSaveing";
        public static readonly string KeyBgmVolume = "BgmVolume";
        public static readonly string KeySeVolume = "SeVolume";
        public static readonly string KeyVoiceVolume = "VoiceVolume";
        public static readonly string KeyBeginnersChallengeCheckRequest = "BeginnersChallengeCheck";
        public static readonly string KeyShopBillingFlag = "ShopBillingFlag";
        public static readonly string KeyMemorialPhotoPopup = "KeyMemorialPhotoPopup";
        public static readonly string KeyInheritMailAddress = "KeyInheritMailAddress";
        public static readonly string KeyPermissionChecked = "KeyPermissionChecked";
        public static readonly string KeyTakeOverConfirmed = "TakeOverConfirmed";

        public static readonly string Uid = "Uid";

        public static readonly string Version = "Version";

        // セーブファイルパス
        private readonly string _localSaveFileName = Path.Combine(UnityEngine.Application.persistentDataPath, "localsave.dat");
        // ローカルセーブデータ
        private IDictionary<string, string> _localSavedata;
        /// <summary>
        /// Set only when the data really changes and cleared only after a write succeeds; if
        /// WriteAllBytes throws, it stays set and the next save tries again.
        /// </summary>
        private bool _isSaveRequestLocalSaveData = false;
        /// <summary>
        /// Holds only the most recently started save task, which is all the wait methods watch.
        /// </summary>
        private Task taskSaveLocalSaveData;

        private object lockTaskSaveLocalSaveData = new object();

        /// <summary>
        /// ローカルファイルからユーザーの設定データを取得する
        /// </summary>
        public void LoadLocalSaveData()
        {
            lock (lockTaskSaveLocalSaveData)
            {
                // A missing file gives an empty dictionary; an existing file replaces the
                // in-memory data, dropping any changes not yet saved.
                if (File.Exists(_localSaveFileName))
                {
                    var bytes = File.ReadAllBytes(_localSaveFileName);
                    _localSavedata = ZeroFormatterSerializer.Deserialize<IDictionary<string, string>>(bytes);
                }
                else
                {
                    _localSavedata = new Dictionary<string, string>();
                }
            }
        }

        /// <summary>
        /// ユーザーの設定データをローカルファイルにセーブする
        /// </summary>
        public void SaveLocalSaveData()
        {
            // Returns at once. Example: two calls in a row start two tasks; whichever takes the
            // lock first writes and clears the flag, so the other writes nothing.
            taskSaveLocalSaveData = Task.Run(() =>
            {
                lock (lockTaskSaveLocalSaveData)
                {
                    if (_isSaveRequestLocalSaveData)
                    {
                        var bytes = ZeroFormatterSerializer.Serialize(_localSavedata);
                        File.WriteAllBytes(_localSaveFileName, bytes);
                        _isSaveRequestLocalSaveData = false;
                    }
                }
            });
        }

        public void WaitFinishSaveLocalSaveData()
        {
            // Spins the calling thread without yielding until the latest task completes; returns
            // at once if no save has started.
            while (taskSaveLocalSaveData != null && !taskSaveLocalSaveData.IsCompleted)
            {
            }
        }
        public IEnumerator WaitFinishSaveLocalSaveDataAsync()
        {
            while (taskSaveLocalSaveData != null && !taskSaveLocalSaveData.IsCompleted)
            {
                yield return null;
            }
        }

        /// <summary>
        /// ユーザーの設定データを登録する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetSaveData(string key, string value)
        {
            lock (lockTaskSaveLocalSaveData)
            {
                // Only a real change marks the data dirty. Example: setting BgmVolume to "0.5"
                // twice marks it once, and if the first change was already saved, the second call
                // leaves nothing to write.
                if (!_localSavedata.ContainsKey(key))
                {
                    _localSavedata.Add(key, value);
                    _isSaveRequestLocalSaveData = true;
                }
                else if (_localSavedata[key] != value)
                {
                    _localSavedata[key] = value;
                    _isSaveRequestLocalSaveData = true;
                }
            }
        }

        /// <summary>
        /// ユーザーの設定データを登録する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetSaveData<T>(string key, T value)
        {
            // The stored form is value.ToString(), which the matching typed getter must be able to
            // parse back; a null reference value throws NullReferenceException.
            this.SetSaveData(key, value.ToString());
        }

        /// <summary>
        /// ユーザーの設定データを削除する
        /// </summary>
        /// <param name="key"></param>
        public void DeleteSaveData(string key)
        {
            lock (lockTaskSaveLocalSaveData)
            {
                // Unlike the setters, this checks for a null dictionary, so deleting before
                // loading does nothing.
                if (_localSavedata != null && _localSavedata.ContainsKey(key))
                {
                    _localSavedata.Remove(key);
                    _isSaveRequestLocalSaveData = true;
                }
            }
        }

        /// <summary>
        /// 指定のキーが存在するか確認
        /// </summary>
        public bool IsExistSaveData(string key)
        {
            return _localSavedata.ContainsKey(key);
        }

        /// <summary>
        /// ユーザーの設定データを取得する
        /// </summary>
        public string GetSaveData(string key)
        {
            // A missing key reads as an empty string, the same as a stored empty value;
            // IsExistSaveData tells the two apart.
            return _localSavedata.ContainsKey(key) ? _localSavedata[key] : string.Empty;
        }

        /// <summary>
        /// ユーザーの設定データを取得する
        /// </summary>
        public T GetSaveData<T>(string key, T valueIfNotConvert = default(T))
        {
            var converter = TypeDescriptor.GetConverter(typeof(T));
            try
            {
                // Any failure in the converter, including text it cannot parse, returns
                // valueIfNotConvert instead of throwing.
                return (T)converter.ConvertFromString(this.GetSaveData(key));
            }
            catch
            {
                return valueIfNotConvert;
            }
        }


        /// <summary>
        /// ユーザーの設定データをIntで取得する
        /// </summary>
        public int GetSaveDataInt(string key)
        {
            var strIntValue = this.GetSaveData(key);
            if (!string.IsNullOrEmpty(strIntValue))
            {
                int intValue = 0;
                // Unparsable text gives 0 just like a missing key. Example: "abc" and "" both
                // return 0.
                if (int.TryParse(strIntValue, out intValue))
                {
                    return intValue;
                }
            }
            return 0;
        }

        /// <summary>
        /// ユーザーの設定データをLongで取得する
        /// </summary>
        public long GetSaveDataLong(string key)
        {
            var longIntValue = this.GetSaveData(key);
            if (!string.IsNullOrEmpty(longIntValue))
            {
                long longValue = 0;
                if (long.TryParse(longIntValue, out longValue))
                {
                    return longValue;
                }
            }
            return 0;
        }

        /// <summary>
        /// ユーザーの設定データをfloatで取得する
        /// </summary>
        public float GetSaveDataFloat(string key)
        {
            var strIntValue = this.GetSaveData(key);
            if (!string.IsNullOrEmpty(strIntValue))
            {
                float floatValue = 0;
                if (float.TryParse(strIntValue, out floatValue))
                {
                    return floatValue;
                }
            }
            return 0;
        }

        /// <summary>
        /// ユーザーの設定データをboolで取得する
        /// </summary>
        public bool GetSaveDataBool(string key)
        {
            var strBoolValue = this.GetSaveData(key);
            if (!string.IsNullOrEmpty(strBoolValue))
            {
                // Only the exact text "True", which is what true.ToString() and
                // SetSaveData<bool>(key, true) store, reads as true; "true" in lower case reads as
                // false.
                return strBoolValue == true.ToString() ? true : false;
            }
            return false;
        }

        /// <summary>
        /// ユーザー設定データのキーリストを取得する
        /// </summary>
        public List<string> GetSaveDataKeyList()
        {
            // ToList copies the keys, so later changes do not show in the returned list.
            return _localSavedata.Keys.ToList();
        }

        /// <summary>
        /// ローカルセーブデータを初期化する
        /// </summary>
        public void ClearSaveData()
        {
            lock (lockTaskSaveLocalSaveData)
            {
                // The flag is set even when the dictionary was already empty, so the following
                // save always rewrites the file as empty.
                _localSavedata.Clear();
                _isSaveRequestLocalSaveData = true;
            }
            this.SaveLocalSaveData();
        }
    }
}
