/*
 * Plays CRI Atom sounds for the app. Each cue sheet is registered by file name with its own
 * CriAtomSource, added to the GameObject given to Initialize, and every play goes through that
 * sheet's source. Initialize must run before any load. A sheet must also be registered
 * (LoadInBuild at once, Load after its download completes) before Play finds it; plays on
 * unregistered sheets are skipped. Each started playback is appended to a list in Playbacks under
 * its PlayInfo type name or sound type; the Stop and Pause methods walk these lists and
 * CheckPlaybackStartRoutine prunes them. BGM, SE and voice volumes are cached from local save data
 * and pushed to the matching ASR buses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using UnityEngine;

namespace Assets.Scripts.Application.Cri
{
    public class Sound : Singleton<Sound>
    {
        /// <summary>
        /// Members are cast to int for CriAtomExAsr.SetBusVolume, so their order gives the bus
        /// index: Bgm is 2, Se is 3 and Voice is 4.
        /// </summary>
        private enum BusId
        {
            Master,
            Reverb,
            Bgm,
            Se,
            Voice
        }

        /// <summary>
        /// Cue indexes of the system sounds (in_build_se) the menus play: 0 decides, 4 cancels.
        /// </summary>
        public enum SeId
        {
            Decide = 0,
            Cancel = 4,
        }

        /// <summary>
        /// The system cue sheet's sounds, as the member screens name them.
        /// </summary>
        public static class CueSheetSystem
        {
            public enum SystemSe
            {
                Decision = SeId.Decide,
            }
        }

        /// <summary>
        /// Describes one cue for Play(PlayInfo): CueName picks the registered sheet, Index is the
        /// cue number passed to the source, and the object's runtime type name chooses its
        /// Playbacks list.
        /// </summary>
        public class PlayInfo
        {
            //ACBファイル名
            public string CueName;

            //キュー番号
            public int Index;
            /// <summary>
            /// Assigned straight to the source's pitch on each play; stays 0 unless the caller sets
            /// it.
            /// </summary>
            public float Pitch;
            /// <summary>
            /// Assigned to the source's volume on every Play, so each play sets its own level
            /// rather than inheriting the previous one.
            /// </summary>
            public float Volume = 1;
            /// <summary>
            /// These names are looked up as sheet keys, so they must match the names the sheets
            /// were registered under; Load appends .acb, so Load("BGM") registers BGM.acb.
            /// </summary>
            public const string BgmCueName = "BGM.acb";
            public const string InBuildBgmCueName = "in_build_bgm.acb";
            public const string InBuildSeCueName = "in_build_se.acb";
            public const string SeCueName = "SE.acb";
            public const string VoiceCueName = "VOICE.acb";

            public void ValidCheck()
            {
                var acb = CriAtom.GetAcb(CueName);
                var exist = acb.GetCueInfoList().Any(l => l.id == Index);
                if (exist) return;
            }
        }

        /// <summary>
        /// Each subclass fixes CueName to one sheet, and its type name is also its Playbacks key,
        /// so a helper such as StopBgm can stop only the plays started with that type.
        /// </summary>
        public class PlayInfoBgm : PlayInfo
        {
            public PlayInfoBgm(int index)
            {
                CueName = BgmCueName;
                Index = index;
                ValidCheck();
            }
        }

        public class PlayInfoInBuildBgm : PlayInfo
        {
            public PlayInfoInBuildBgm(int index = 0)
            {
                CueName = InBuildBgmCueName;
                Index = index;
                ValidCheck();
            }
        }

        public class PlayInfoSystemSe : PlayInfo
        {
            public PlayInfoSystemSe(int index, bool isLoop = false)
            {
                CueName = InBuildSeCueName;
                Index = index;
                ValidCheck();
            }
        }

        public class PlayInfoSe : PlayInfo
        {
            public PlayInfoSe(int index)
            {
                CueName = SeCueName;
                Index = index;
                ValidCheck();
            }
        }

        public class PlayInfoVoice : PlayInfo
        {
            public PlayInfoVoice(int index)
            {
                CueName = VoiceCueName;
                Index = index;
                ValidCheck();
            }
        }

        /// <summary>
        /// Keys for plays started through the string-based Play overloads; each Stop helper stops
        /// both one of these lists and the matching PlayInfo type list.
        /// </summary>
        public const string SoundType_BGM = "BGM";
        public const string SoundType_SE = "SE";
        public const string SoundType_Voice = "VOICE";

        /// <summary>
        /// Set only by Initialize with createAnalyzer true; Play with analyze true attaches the
        /// sheet's source to it.
        /// </summary>
        public CriAtomExPlayerOutputAnalyzer analyzer;

        /// <summary>
        /// Every registered sheet adds its CriAtomSource component to this object, so Initialize
        /// must set it before LoadInBuild or Load.
        /// </summary>
        private GameObject _criObject;
        /// <summary>
        /// Keyed by the full sheet file name such as BGM.acb; an entry exists only once the sheet
        /// is registered, which is what IsLoaded reports.
        /// </summary>
        private readonly Dictionary<string, Category> _sheetses = new Dictionary<string, Category>();

        /// <summary>
        /// Play indexes this dictionary directly and adds to the list, so every key a play can use
        /// must be listed here; a PlayInfo subclass not listed, or an unknown sound type, throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, List<CriAtomExPlayback>> Playbacks =
            new Dictionary<string, List<CriAtomExPlayback>>
            {
                {typeof(PlayInfoInBuildBgm).Name, new List<CriAtomExPlayback>()},
                {typeof(PlayInfoBgm).Name, new List<CriAtomExPlayback>()},
                {typeof(PlayInfoSystemSe).Name, new List<CriAtomExPlayback>()},
                {typeof(PlayInfoSe).Name, new List<CriAtomExPlayback>()},
                {typeof(PlayInfoVoice).Name, new List<CriAtomExPlayback>()},
                {typeof(PlayInfo).Name, new List<CriAtomExPlayback>()},
                {SoundType_BGM, new List<CriAtomExPlayback>()},
                {SoundType_SE, new List<CriAtomExPlayback>()},
                {SoundType_Voice, new List<CriAtomExPlayback>()}
            };

        /// <summary>
        /// Negative means not read yet; the getter then loads the saved value, falling back to 0.8.
        /// </summary>
        private float _bgmVolume = -1f;

        public float BgmVolume
        {
            get
            {
                if (_bgmVolume < 0f)
                {
                    _bgmVolume =
                        LocalSaveData.Instance.GetSaveData(LocalSaveData.KeyBgmVolume, bgmDefaultVolume);
                }

                return _bgmVolume;
            }

            set
            {
                // Persists the value, applies it to the BGM bus at once, then caches it; a
                // negative value is stored too, but the next get then reads the save data again.
                LocalSaveData.Instance.SetSaveData(LocalSaveData.KeyBgmVolume, value);
                CriAtomExAsr.SetBusVolume((int) BusId.Bgm, value);
                _bgmVolume = value;
            }
        }

        private float _seVolume = -1f;

        public float SeVolume
        {
            get
            {
                if (_seVolume < 0f)
                {
                    _seVolume =
                        LocalSaveData.Instance.GetSaveData(LocalSaveData.KeySeVolume, seDefaultVolume);
                }

                return _seVolume;
            }

            set
            {
                LocalSaveData.Instance.SetSaveData(LocalSaveData.KeySeVolume, value);
                CriAtomExAsr.SetBusVolume((int) BusId.Se, value);
                _seVolume = value;
            }
        }

        private float _voiceVolume = -1f;

        public float VoiceVolume
        {
            get
            {
                if (_voiceVolume < 0f)
                {
                    _voiceVolume =
                        LocalSaveData.Instance.GetSaveData(LocalSaveData.KeyVoiceVolume, voiceDefaultVolume);
                }

                return _voiceVolume;
            }

            set
            {
                LocalSaveData.Instance.SetSaveData(LocalSaveData.KeyVoiceVolume, value);
                CriAtomExAsr.SetBusVolume((int) BusId.Voice, value);
                _voiceVolume = value;
            }
        }

        /// <summary>
        /// Must run before any sheet is registered. With createAnalyzer, it builds a spectrum
        /// analyzer (config 128) that Play uses when analyze is true.
        /// </summary>
        public void Initialize(GameObject criObject, bool createAnalyzer = false)
        {
            _criObject = criObject;

            if (createAnalyzer)
            {
                analyzer = new CriAtomExPlayerOutputAnalyzer(
                    new[]
                    {
                        CriAtomExPlayerOutputAnalyzer.Type.SpectrumAnalyzer
                    },
                    new[]
                    {
                        new CriAtomExPlayerOutputAnalyzer.Config(128)
                    });
            }
        }

        private static readonly float bgmDefaultVolume = 0.8f;
        private static readonly float seDefaultVolume = 0.8f;
        private static readonly float voiceDefaultVolume = 0.8f;

        /// <summary>
        /// Reading the properties loads the saved levels on first use, so this applies the player's
        /// settings to the buses, e.g. a saved 0.5 for SE, or 0.8 where nothing is saved.
        /// </summary>
        public void InitializeVolume()
        {
            CriAtomExAsr.SetBusVolume((int) BusId.Bgm, BgmVolume);
            CriAtomExAsr.SetBusVolume((int) BusId.Se, SeVolume);
            CriAtomExAsr.SetBusVolume((int) BusId.Voice, VoiceVolume);
        }

        /// <summary>
        /// Sets all three buses to 0.8 without touching saved values or cached fields, so the
        /// properties still report the saved levels.
        /// </summary>
        public void InitializeVolumeDefault()
        {
            CriAtomExAsr.SetBusVolume((int) BusId.Bgm, bgmDefaultVolume);
            CriAtomExAsr.SetBusVolume((int) BusId.Se, seDefaultVolume);
            CriAtomExAsr.SetBusVolume((int) BusId.Voice, voiceDefaultVolume);
        }

        /// <summary>
        /// Registers a sheet under the name as given, so the caller includes .acb; there is no
        /// download, and an already registered name is ignored.
        /// </summary>
        public void LoadInBuild(string name, bool isAwb = false)
        {
            if (IsLoaded(name))
            {
                return;
            }

            var acb = name;
            // With isAwb, the wave file name is the same name with .awb, e.g. in_build_bgm.acb
            // gives in_build_bgm.awb; otherwise it is empty, so no stream file is used.
            var awb = isAwb ? name.Replace(".acb", ".awb") : string.Empty;
            var sheet = CriAtom.AddCueSheet(name, acb, awb);
            var source = _criObject.AddComponent<CriAtomSource>();
            _sheetses.Add(name, new Category {Sheet = sheet, Source = source});
        }

        /// <summary>
        /// Downloads and registers a sheet by base name. The key becomes name plus .acb, so later
        /// IsLoaded, UnLoad and Play calls must pass the extended name.
        /// </summary>
        public void Load(string name, bool isAwb = false)
        {
            name = name + ".acb";

            if (IsLoaded(name))
            {
                return;
            }

            var acb = name;
            var awb = isAwb ? name.Replace(".acb", ".awb") : string.Empty;
            // The AWB request has no completion of its own. The sheet is registered only in the
            // ACB request's completion, so IsLoaded stays false until that download finishes.
            if (isAwb)
            {
                AsyncLoadingManager.Instance.Request(int.MinValue,
                    AsyncLoadingManager.Category.AssetBundle,
                    awb,
                    option: AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.ReadFromShareFolder |
                            AsyncLoadingManager.Option.AddDLIndicator);
            }

            AsyncLoadingManager.Instance.Request(int.MinValue,
                AsyncLoadingManager.Category.AssetBundle,
                acb,
                option: AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.ReadFromShareFolder |
                        AsyncLoadingManager.Option.AddDLIndicator,
                complete: slot =>
                {
                    // Storage gives a path for each file, which is combined with the root
                    // directory to form the paths handed to CriAtom.
                    var root = GamePath.RootDirectory;
                    var sheet = CriAtom.AddCueSheet(name, System.IO.Path.Combine(root, Storage.Instance.Get(acb)),
                        isAwb ? System.IO.Path.Combine(root, Storage.Instance.Get(awb)) : string.Empty);
                    var source = _criObject.AddComponent<CriAtomSource>();
                    _sheetses.Add(name, new Category {Sheet = sheet, Source = source});
                });
        }

        /// <summary>
        /// Takes the full key such as SE.acb, unlike Load. It removes the sheet, destroys its
        /// source component and drops the entry; unknown names are ignored. Playbacks entries are
        /// left for the pruning routine.
        /// </summary>
        public void UnLoad(string name, bool isAwb = false)
        {
            if (IsLoaded(name))
            {
                CriAtom.RemoveCueSheet(name);
                UnityEngine.Object.Destroy(_sheetses[name].Source);
                _sheetses.Remove(name);
            }
        }

        public bool IsLoaded(string name)
        {
            return _sheetses.ContainsKey(name);
        }

        public void ValidateCue()
        {
            ValidateCueInternal("BGM.acb");
            ValidateCueInternal("SE.acb");
            ValidateCueInternal("VOICE.acb");
            ValidateCueInternal("in_build_bgm.acb");
            ValidateCueInternal("in_build_se.acb");
        }

        private void ValidateCueInternal(string cueName)
        {
        }

        /// <summary>
        /// Also stops the shared BGM list, which includes in-build BGM started through
        /// PlayInBuildBGM, since those plays are filed under BGM too.
        /// </summary>
        public void StopBgm(bool ignoresReleaseTime = false)
        {
            Stop(typeof(PlayInfoBgm).Name, ignoresReleaseTime);
            Stop(SoundType_BGM, ignoresReleaseTime);
        }

        public void StopInBuildBgm(bool ignoresReleaseTime = false)
        {
            Stop(typeof(PlayInfoInBuildBgm).Name, ignoresReleaseTime);
            Stop(SoundType_BGM, ignoresReleaseTime);
        }

        public void StopSystemSe(bool ignoresReleaseTime = false)
        {
            Stop(typeof(PlayInfoSystemSe).Name, ignoresReleaseTime);
            Stop(SoundType_SE, ignoresReleaseTime);
        }

        public void StopSe(bool ignoresReleaseTime = false)
        {
            Stop(typeof(PlayInfoSe).Name, ignoresReleaseTime);
            Stop(SoundType_SE, ignoresReleaseTime);
        }

        public void StopVoice(bool ignoresReleaseTime = false)
        {
            Stop(typeof(PlayInfoVoice).Name, ignoresReleaseTime);
            Stop(SoundType_Voice, ignoresReleaseTime);
        }

        /// <summary>
        /// true pauses and false resumes every tracked playback, including finished ones the
        /// pruning routine has not yet removed.
        /// </summary>
        public void PauseAll(bool toggle)
        {
            foreach (var playback in Playbacks)
            {
                foreach (var play in playback.Value)
                {
                    play.Pause(toggle);
                }
            }
        }

        /// <summary>
        /// Stopping does not remove entries; they leave the list only once
        /// CheckPlaybackStartRoutine sees them as Removed. Unknown categories are ignored.
        /// </summary>
        public void Stop(string category, bool ignoresReleaseTime = false)
        {
            if (Playbacks.ContainsKey(category))
            {
                for (int i = 0, size = Playbacks[category].Count; i < size; i++)
                {
                    Playbacks[category][i].Stop(ignoresReleaseTime);
                }
            }
        }

        public void Stop(CriAtomExPlayback playback, bool ignoresReleaseTime = false)
        {
            playback.Stop(ignoresReleaseTime);
        }

        /// <summary>
        /// Returns the started playback, or a default CriAtomExPlayback with nothing tracked when
        /// the sheet is not registered.
        /// </summary>
        public CriAtomExPlayback Play(PlayInfo info, bool analyze = false)
        {
            if (IsLoaded(info.CueName))
            {
                var source = _sheetses[info.CueName].Source;
                // analyzer is set only when Initialize ran with createAnalyzer true.
                if (analyze)
                {
                    source.AttachToAnalyzer(analyzer);
                }

                // One source serves every play on its sheet, so cueSheet, volume and pitch are
                // assigned again before each play.
                source.cueSheet = info.CueName;
                source.volume = info.Volume;
                source.pitch = info.Pitch;
                var playback = source.Play(info.Index);
                // Filed under the runtime type name, so a PlayInfoBgm goes to its own list, not to
                // the BGM list.
                Playbacks[info.GetType().Name].Add(playback);
                return playback;
            }

            return new CriAtomExPlayback();
        }

        /// <summary>
        /// Indexes the sheet table directly, so it throws KeyNotFoundException for an unregistered
        /// name; both callers check IsLoaded first.
        /// </summary>
        private CriAtomSource SetupSource(string cueName, float volume, float pitch = 1f, bool use3DPosition = false)
        {
            var source = _sheetses[cueName].Source;
            source.cueSheet = cueName;
            source.volume = volume;
            source.pitch = pitch;
            source.use3dPositioning = use3DPosition;
            return source;
        }

        /// <summary>
        /// Plays by cue number, and soundType must be a Playbacks key. A missing sheet only logs a
        /// warning; nothing is played or tracked.
        /// </summary>
        public void Play(string soundType, string cueName, int index, float volume, float pitch = 1f,
            bool use3DPosition = false)
        {
            if (!IsLoaded(cueName))
            {
                Debug.LogWarning("指定されたACBが読み込まれていない : " + cueName);
                return;
            }


            var source = SetupSource(cueName, volume, pitch, use3DPosition);
            var playback = source.Play(index);
            Playbacks[soundType].Add(playback);
        }

        /// <summary>
        /// Same as the overload above, but selects the cue by name.
        /// </summary>
        public void Play(string soundType, string cueName, string str, float volume, float pitch = 1f,
            bool use3DPosition = false)
        {
            if (!IsLoaded(cueName))
            {
                Debug.LogWarning("指定されたACBが読み込まれていない : " + cueName);
                return;
            }

            var source = SetupSource(cueName, volume, pitch, use3DPosition);
            var playback = source.Play(str);
            Playbacks[soundType].Add(playback);
        }

        /// <summary>
        /// ToString gives the enum member's name, which is played as a cue name.
        /// </summary>
        public void PlayBGM(Brarevel.BGM.BGM val)
        {
            PlayBGM(val.ToString());
        }

        public void PlayBGM(string str)
        {
            Play(SoundType_BGM, "BGM.acb", str, BgmVolume);
        }

        public void PlayBGM(int index)
        {
            Play(SoundType_BGM, "BGM.acb", index, BgmVolume);
        }

        public void PlaySE(Brarevel.SE.SE val)
        {
            PlaySE(val.ToString());
        }

        public void PlaySE(string str)
        {
            Play(SoundType_SE, "SE.acb", str, SeVolume);
        }

        public void PlaySE(int index)
        {
            Play(SoundType_SE, "SE.acb", index, SeVolume);
        }

        public void PlayVoice(Brarevel.VOICE.VOICE val)
        {
            PlayVoice(val.ToString());
        }

        public void PlayVoice(string str)
        {
            Play(SoundType_Voice, "VOICE.acb", str, VoiceVolume);
        }

        public void PlayVoice(int index)
        {
            Play(SoundType_Voice, "VOICE.acb", index, VoiceVolume);
        }

        /// <summary>
        /// Unlike the PlayBGM enum overload, this uses the enum's numeric value as the cue number.
        /// </summary>
        public void PlayInBuildBGM(Brarevel.in_build_bgm.in_build_bgm val)
        {
            PlayInBuildBGM((int) val);
        }

        public void PlayInBuildBGM(string str)
        {
            Play(SoundType_BGM, "in_build_bgm.acb", str, BgmVolume);
        }

        public void PlayInBuildBGM(int index)
        {
            Play(SoundType_BGM, "in_build_bgm.acb", index, BgmVolume);
        }

        public void PlayInBuildSE(Brarevel.in_build_se.in_build_se val)
        {
            PlayInBuildSE((int) val);
        }

        public void PlayInBuildSE(string str)
        {
            Play(SoundType_SE, "in_build_se.acb", str, SeVolume);
        }

        public void PlayInBuildSE(int index)
        {
            Play(SoundType_SE, "in_build_se.acb", index, SeVolume);
        }

        /// <summary>
        /// Pairs a registered sheet with the source added for it; UnLoad removes the sheet by name
        /// and destroys only Source.
        /// </summary>
        public struct Category
        {
            public CriAtomCueSheet Sheet;
            public CriAtomSource Source;
        }

        /// <summary>
        /// Loops forever, so it must be started as a coroutine and stopped by its owner. Every 0.5
        /// seconds it drops playbacks whose status is Removed.
        /// </summary>
        public IEnumerator CheckPlaybackStartRoutine()
        {
            // One WaitForSeconds instance is reused for every pass.
            var wait = new WaitForSeconds(0.5f);

            while (true)
            {
                foreach (var key in Playbacks.Keys)
                {
                    // Walks backwards so RemoveAt never shifts unvisited items; e.g. with 3 items,
                    // removing index 2 leaves 1 and 0 to check. Only the lists change, not the
                    // dictionary, so the Keys enumeration stays valid.
                    for (var i = Playbacks[key].Count - 1; i >= 0; i--)
                    {
                        if (Playbacks[key][i].GetStatus() == CriAtomExPlayback.Status.Removed)
                        {
                            Playbacks[key].RemoveAt(i);
                        }
                    }
                }

                yield return wait;
            }
        }
    }
}
