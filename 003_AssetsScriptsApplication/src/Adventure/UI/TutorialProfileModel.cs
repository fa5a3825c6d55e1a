using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using UniRx;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// The player's first profile, entered during the prologue: made, confirmed, then sent, which
    /// closes the input and lets the scenario go on.
    /// </summary>
    public class TutorialProfileModel
    {
        public enum Mode
        {
            Make,
            Confirm,
            Close,
        }

        private readonly ReactiveProperty<Mode> currentMode = new ReactiveProperty<Mode>(Mode.Make);

        public static TutorialProfileModel Create()
        {
            return new TutorialProfileModel();
        }

        public Fullname Name { get; set; }

        public string NickName { get; set; } = string.Empty;

        public Birthday BirthDay { get; set; }

        /// <summary>Last name first, as the profile shows it.</summary>
        public string FullName
        {
            get { return Name.ToString(); }
        }

        public string BirthDayString
        {
            get { return BirthDay.ToString(); }
        }

        public Mode CurrentMode
        {
            get { return currentMode.Value; }
            set { currentMode.Value = value; }
        }

        public IObservable<Mode> CurrentModeAsObservable()
        {
            return currentMode;
        }

        public bool IsDone
        {
            get { return CurrentMode == Mode.Close; }
        }

        /// <summary>
        /// Sends the profile; the birthday goes as month * 100 + day.
        /// </summary>
        public IEnumerator RequestPostSetProfile(Action onComplete)
        {
            yield return UserService.RequestPostSetProfile(Name.FirstName, Name.LastName, NickName, BirthDay.Month * 100 + BirthDay.Day);
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
