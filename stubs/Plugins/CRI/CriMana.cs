// Stand-in for CRI Sofdec (CriMana): a movie player with its status. There is no video device and no
// movie data here, so a movie that is not looped ends (PlayEnd) the frame after it starts.
using UnityEngine;

/// <summary>CRI's file binder; files are read by path here, so none is needed.</summary>
public class CriFsBinder
{
}

namespace CriMana
{
    public class Player
    {
        public enum Status
        {
            Stop,
            Dechead,
            WaitPrep,
            Prep,
            Ready,
            Playing,
            PlayEnd,
            Error,
        }

        public enum SetMode
        {
            New,
            Append,
            AppendRepeatedly,
        }

        private Status state = Status.Stop;
        private int startFrame;

        public string FilePath { get; private set; }
        public bool IsLooping { get; private set; }
        public int SeekPosition { get; private set; }
        public float Volume { get; private set; } = 1f;

        public Status status
        {
            get
            {
                if (state == Status.Playing && !IsLooping && Time.frameCount > startFrame)
                {
                    state = Status.PlayEnd;
                }
                return state;
            }
        }

        public bool SetFile(CriFsBinder binder, string moviePath, SetMode setMode = SetMode.New)
        {
            FilePath = moviePath;
            return true;
        }

        public void SetSeekPosition(int frameNumber)
        {
            SeekPosition = frameNumber;
        }

        public void Loop(bool sw)
        {
            IsLooping = sw;
        }

        public void SetVolume(float volume)
        {
            Volume = volume;
        }

        public void Prepare()
        {
            state = Status.Ready;
        }

        public void Start()
        {
            state = Status.Playing;
            startFrame = Time.frameCount;
        }

        public void Stop()
        {
            state = Status.Stop;
        }
    }
}

/// <summary>The uGUI movie component: holds the player.</summary>
public class CriManaMovieControllerForUI : MonoBehaviour
{
    public CriMana.Player player { get; } = new CriMana.Player();
}
