// Stand-in for CRI ADX2 (CriAtom): cue sheets are registered by name, sources play cues and hand back
// playbacks with a status. There is no sound device and no cue data here, so a cue lasts no time: a
// playback is Playing in the frame it starts and Removed from the next frame on, or once stopped.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomCueSheet
{
    public string name;
    public string acbFile;
    public string awbFile;
    public CriAtomExAcb acb;
}

public static class CriAtomEx
{
    public struct CueInfo
    {
        public int id;
        public string name;
    }
}

/// <summary>A cue sheet's contents; no cue data is read here, so it lists no cues.</summary>
public class CriAtomExAcb
{
    public CriAtomEx.CueInfo[] GetCueInfoList()
    {
        return new CriAtomEx.CueInfo[0];
    }
}

public class CriAtom : MonoBehaviour
{
    private static readonly Dictionary<string, CriAtomCueSheet> cueSheets = new Dictionary<string, CriAtomCueSheet>();

    static CriAtom()
    {
        EngineLoop.Resetting += cueSheets.Clear;
    }

    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, GameObject binder = null)
    {
        var sheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile, acb = new CriAtomExAcb() };
        cueSheets[name] = sheet;
        return sheet;
    }

    public static void RemoveCueSheet(string name)
    {
        cueSheets.Remove(name);
    }

    /// <summary>The sheet's contents, or null when no sheet has this name.</summary>
    public static CriAtomExAcb GetAcb(string cueSheetName)
    {
        return cueSheets.TryGetValue(cueSheetName, out var sheet) ? sheet.acb : null;
    }
}

/// <summary>Volumes of the mixer's buses.</summary>
public static class CriAtomExAsr
{
    private static readonly Dictionary<int, float> busVolumes = new Dictionary<int, float>();

    public static void SetBusVolume(int busId, float volume)
    {
        busVolumes[busId] = volume;
    }

    public static float GetBusVolume(int busId)
    {
        return busVolumes.TryGetValue(busId, out var volume) ? volume : 1f;
    }
}

public class CriAtomExPlayerOutputAnalyzer
{
    public enum Type
    {
        LevelMeter,
        SpectrumAnalyzer,
        PcmCapture,
    }

    public struct Config
    {
        public int num_spectrum_analyzer_bands;

        public Config(int num_spectrum_analyzer_bands = 8)
        {
            this.num_spectrum_analyzer_bands = num_spectrum_analyzer_bands;
        }
    }

    public CriAtomExPlayerOutputAnalyzer(Type[] types, Config[] configs = null)
    {
        Types = types;
        Configs = configs;
    }

    public Type[] Types { get; private set; }
    public Config[] Configs { get; private set; }
}

/// <summary>One playing cue, known by its id.</summary>
public struct CriAtomExPlayback
{
    public enum Status
    {
        Prep,
        Playing,
        Removed,
    }

    private sealed class State
    {
        public int startFrame;
        public bool stopped;
        public bool paused;
    }

    private static readonly Dictionary<uint, State> states = new Dictionary<uint, State>();
    private static uint lastId;

    public uint id;

    internal static CriAtomExPlayback Start()
    {
        var playback = new CriAtomExPlayback { id = ++lastId };
        states[playback.id] = new State { startFrame = Time.frameCount };
        return playback;
    }

    public Status status => GetStatus();

    public Status GetStatus()
    {
        return states.TryGetValue(id, out var state) && !state.stopped && Time.frameCount <= state.startFrame ? Status.Playing : Status.Removed;
    }

    public void Stop(bool ignoresReleaseTime = false)
    {
        if (states.TryGetValue(id, out var state))
        {
            state.stopped = true;
        }
    }

    public void Pause(bool sw)
    {
        if (states.TryGetValue(id, out var state))
        {
            state.paused = sw;
        }
    }

    public bool IsPaused()
    {
        return states.TryGetValue(id, out var state) && state.paused;
    }
}

/// <summary>Plays the cues of its cue sheet with its volume and pitch.</summary>
public class CriAtomSource : MonoBehaviour
{
    public string cueSheet;
    public string cueName;
    public float volume = 1f;
    public float pitch;
    public bool use3dPositioning;

    public CriAtomExPlayerOutputAnalyzer Analyzer { get; private set; }

    public CriAtomExPlayback Play(int cueId)
    {
        return CriAtomExPlayback.Start();
    }

    public CriAtomExPlayback Play(string cueName)
    {
        this.cueName = cueName;
        return CriAtomExPlayback.Start();
    }

    public bool AttachToAnalyzer(CriAtomExPlayerOutputAnalyzer analyzer)
    {
        Analyzer = analyzer;
        return true;
    }
}
