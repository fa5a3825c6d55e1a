/*
 * Keeps a shared speed value and copies it to Unity's Time.timeScale only when SetScale is called.
 * The pause and skip flags decide whether that speed or a full freeze is applied.
 */
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;

namespace Assets.Scripts.Application
{
    public class TimeScale : Singleton<TimeScale>
    {
        public bool IsPause;
        public bool IsSkip;
        private float _scale = 1.0f;

        public float Scale
        {
            get { return _scale; }
            set
            {
                // The value is clamped to 0 to 100, so setting -2 stores 0 and setting 150 stores
                // 100.
                if (value < 0.0f)
                {
                    value = 0.0f;
                }
                if (value > 100.0f)
                {
                    value = 100.0f;
                }
                _scale = value;
            }
        }

        public void SetScale()
        {
            if (IsPause)
            {
                // During a pause, skip lets a single call apply the normal scale, and then it
                // resets so the next call freezes time again.
                if (IsSkip)
                {
                    Time.timeScale = Scale;
                    IsSkip = false;
                }
                else
                {
                    Time.timeScale = 0.0f;
                }
            }
            else
            {
                Time.timeScale = Scale;
            }
        }
    }
}
