// Stand-in for the Unity engine: the screen, the device and the input of a phone held upright with
// nothing touching it and no keys pressed, but for the key presses, the mouse button and the
// touches a program or test makes, each from the next frame on, as the engine reads input at a
// frame's start: Input.PressKey (the key is down during the next frame); Input.PressMouse,
// MoveMouse, ReleaseMouse (button 0 at a screen position: down the frame after the press, held
// until the frame after the release, where it is up); Input.TouchDown, MoveTouch, LiftTouch (a
// finger's touch: Began, then Moved in a frame after a move, else Stationary, and Ended the frame
// after it is lifted, then gone).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static float dpi { get { return 320f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string deviceModel { get { return "stand-in"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceUniqueIdentifier { get { return "00000000-0000-0000-0000-000000000000"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static bool supportsGyroscope { get { return false; } }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum TouchType
    {
        Direct = 0,
        Indirect = 1,
        Stylus = 2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 rotationRate { get { return Vector3.zero; } }
        public Vector3 rotationRateUnbiased { get { return Vector3.zero; } }
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
        public Vector3 userAcceleration { get { return Vector3.zero; } }
        public Quaternion attitude { get { return Quaternion.identity; } }
        public float updateInterval { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324
    }

    public static class Input
    {
        // A mouse button or a finger: down from downFrame, up at upFrame, at position from movedFrame
        // on and at previous before it.
        sealed class Pointer
        {
            public int fingerId, downFrame, upFrame = int.MaxValue, movedFrame;
            public Vector2 position, previous;

            public Pointer(int fingerId, Vector2 at)
            {
                this.fingerId = fingerId;
                downFrame = movedFrame = Time.frameCount + 1;
                position = previous = at;
            }

            public void MoveTo(Vector2 at)
            {
                if (movedFrame <= Time.frameCount) previous = position;
                position = at;
                movedFrame = Time.frameCount + 1;
            }

            public bool Down { get { return downFrame <= Time.frameCount && Time.frameCount < upFrame; } }
            public Vector2 At { get { return Time.frameCount >= movedFrame ? position : previous; } }

            public Touch Touch
            {
                get
                {
                    int frame = Time.frameCount;
                    var phase = frame == upFrame ? TouchPhase.Ended : frame == downFrame ? TouchPhase.Began
                        : frame == movedFrame ? TouchPhase.Moved : TouchPhase.Stationary;
                    var delta = phase == TouchPhase.Moved ? position - previous : Vector2.zero;
                    return new Touch { fingerId = fingerId, position = At, rawPosition = At, deltaPosition = delta, deltaTime = Time.deltaTime, tapCount = 1, phase = phase };
                }
            }
        }

        static readonly Gyroscope gyroscope = new Gyroscope();
        static readonly Dictionary<KeyCode, int> keyDownFrames = new Dictionary<KeyCode, int>();
        static readonly List<Pointer> fingers = new List<Pointer>();
        static Pointer mouse = new Pointer(0, Vector2.zero) { downFrame = int.MaxValue };

        static Input()
        {
            EngineLoop.Resetting += () =>
            {
                keyDownFrames.Clear();
                fingers.Clear();
                mouse = new Pointer(0, Vector2.zero) { downFrame = int.MaxValue };
            };
        }

        /// <summary>Presses the key once: GetKeyDown and GetKey see it during the next frame.</summary>
        public static void PressKey(KeyCode key) { keyDownFrames[key] = Time.frameCount + 1; }

        /// <summary>Moves the mouse to the screen position and presses button 0 there: down in the next frame, held until released.</summary>
        public static void PressMouse(Vector2 position) { mouse = new Pointer(0, position) { previous = mouse.At }; }

        /// <summary>Moves the mouse to the screen position in the next frame, its button held or not.</summary>
        public static void MoveMouse(Vector2 position) { mouse.MoveTo(position); }

        /// <summary>Releases button 0: up in the next frame.</summary>
        public static void ReleaseMouse() { mouse.upFrame = Time.frameCount + 1; }

        /// <summary>Puts the finger down at the screen position: a touch that begins in the next frame.</summary>
        public static void TouchDown(int fingerId, Vector2 position)
        {
            fingers.RemoveAll(f => f.fingerId == fingerId);
            fingers.Add(new Pointer(fingerId, position));
        }

        /// <summary>Moves the finger's touch to the screen position in the next frame.</summary>
        public static void MoveTouch(int fingerId, Vector2 position) { fingers.Single(f => f.fingerId == fingerId).MoveTo(position); }

        /// <summary>Lifts the finger: its touch ends in the next frame.</summary>
        public static void LiftTouch(int fingerId) { fingers.Single(f => f.fingerId == fingerId).upFrame = Time.frameCount + 1; }

        public static Vector3 mousePosition { get { return mouse.At; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool mousePresent { get { return false; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get { return true; } }
        public static int touchCount { get { return touches.Length; } }
        public static Gyroscope gyro { get { return gyroscope; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }

        public static Touch[] touches
        {
            get
            {
                fingers.RemoveAll(f => f.upFrame < Time.frameCount);
                var now = fingers.Where(f => f.downFrame <= Time.frameCount).Select(f => f.Touch);
                return (multiTouchEnabled ? now : now.Take(1)).ToArray();
            }
        }

        public static Touch GetTouch(int index)
        {
            var now = touches;
            if (index < 0 || index >= now.Length) throw new ArgumentException("Index out of bounds.");
            return now[index];
        }

        public static bool GetMouseButton(int button) { return button == 0 && mouse.Down; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouse.downFrame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouse.upFrame == Time.frameCount; }
        public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { int frame; return keyDownFrames.TryGetValue(key, out frame) && frame == Time.frameCount; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }

    public enum TouchScreenKeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7
    }

    // No software keyboard shows: an opened one holds its text and stays open until closed.
    public class TouchScreenKeyboard
    {
        TouchScreenKeyboard(string text) { this.text = text; active = true; }

        public static bool isSupported { get { return false; } }
        public static bool hideInput { get; set; }
        public static bool visible { get { return false; } }
        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get { return !active; } }
        public bool wasCanceled { get { return false; } }

        public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) { return new TouchScreenKeyboard(text); }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
