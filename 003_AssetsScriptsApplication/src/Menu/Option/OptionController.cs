/*
 * Binds the option screen's volume sliders and toggle groups to the current settings and writes
 * changes back. Moving a slider applies the new volume to the Sound singleton straight away, and
 * releasing the SE or voice slider plays a sample. Push toggles start from the OptionService
 * values, while the gyro and power-saving toggles start from local save data. EndController runs
 * as a coroutine when the screen is left. It posts the options only if a push toggle differs from
 * the OptionService copy, then stores gyro and power saving locally and calls the completion
 * callback.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Assets.Scripts.Application.Menu.Option
{
    /// <summary>
    /// オプションコントローラ
    /// </summary>
    public class OptionController : ControllerBase
    {
        /// <summary>
        /// BGM音量スライダー
        /// </summary>
        [SerializeField]
        private UISlider bgmSlider;

        /// <summary>
        /// SE音量スライダー
        /// </summary>
        [SerializeField]
        private UISlider seSlider;

        /// <summary>
        /// ボイス音量スライダー
        /// </summary>
        [SerializeField]
        private UISlider voiceSlider;

        /// <summary>
        /// プッシュ通知システムグループ
        /// </summary>
        [SerializeField]
        private ButtonGroup pushSystemGroup;

        /// <summary>
        /// プッシュ通知アポイントメントグループ
        /// </summary>
        [SerializeField]
        private ButtonGroup pushAppointmentGroup;

        /// <summary>
        /// プッシュ通知 攻略 ゲリラLIVE,ギフト,緊急告知,託児所の定期メッセージグループ
        /// </summary>
        [SerializeField]
        private ButtonGroup pushGuerrillaLiveGroup;

        /// <summary>
        /// プッシュ通知 ap
        /// </summary>
        [SerializeField]
        private ButtonGroup pushApGroup ;

        /// <summary>
        /// 本体ジャイログループ
        /// </summary>
        [SerializeField]
        private ButtonGroup gyroGroup;

        /// <summary>
        /// Power-saving toggle; EndController stores its state only in local save data, and the
        /// options it posts copy power_saving from OptionService instead.
        /// </summary>
        [SerializeField]
        private ButtonGroup powerSaveGroup;

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnInitailize()
        {
            // BGM音量
            this.bgmSlider.value = Singleton<Sound>.Instance.BgmVolume;
            // Each slider change is passed straight to the Sound singleton.
            this.bgmSlider.OnValueChangedAsObservable()
                .Subscribe(
                    volume =>
                    {
                        Singleton<Sound>.Instance.BgmVolume = volume;
                    })
                .AddTo(this);

            // SE音量
            this.seSlider.value = Singleton<Sound>.Instance.SeVolume;
            this.seSlider.OnValueChangedAsObservable()
                .Subscribe(
                    volume =>
                    {
                        Singleton<Sound>.Instance.SeVolume = volume;
                    })
                .AddTo(this);
            // Plays a fixed sound effect on release so the new SE volume can be heard.
            this.seSlider.OnPointerUpAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<Sound>.Instance.PlayInBuildSE(InBuildSE.OK_001);
                })
                .AddTo(this);

            // Voice音量
            this.voiceSlider.value = Singleton<Sound>.Instance.VoiceVolume;
            this.voiceSlider.OnValueChangedAsObservable()
                .Subscribe(
                    volume =>
                    {
                        Singleton<Sound>.Instance.VoiceVolume = volume;
                    })
                .AddTo(this);
            // Holds the last voice sample. The Where filter starts a new one only when none has
            // played yet or the previous one's status is Removed, so repeated releases never
            // overlap samples.
            CriAtomExPlayback? playback = null;
            this.voiceSlider.OnPointerUpAsObservable()
                .Where(_ => playback == null || playback.Value.status == CriAtomExPlayback.Status.Removed)
                .Subscribe(
                   _ =>
                   {
                        
                        long ownerId = UserService.User.oshimen_id;// オーナーが推しメンなので
                       
                        // The sample voice sheet is picked from the user's oshimen_id and the
                        // VoiceMatch adventure type.
                        int sheetIndex = VoiceParse.GetAdventureIndex((int)ownerId, (int)AdventureParse.Type.VoiceMatch);
                       
                        playback =  Singleton<Sound>.Instance.Play(new Sound.PlayInfoVoice(sheetIndex));
                   })
                .AddTo(this);


            // Push flags are numbers: Convert.ToBoolean maps 0 to off and any other value to on.
            this.pushSystemGroup.Initialize(System.Convert.ToBoolean(OptionService.Options.push_system));
            this.pushAppointmentGroup.Initialize(System.Convert.ToBoolean(OptionService.Options.push_appointment));
            this.pushGuerrillaLiveGroup.Initialize(System.Convert.ToBoolean(OptionService.Options.push_guerrilla));
            this.pushApGroup.Initialize(System.Convert.ToBoolean(OptionService.Options.push_ap));
            // The saved key records gyro being off, so it is negated. With nothing saved the value
            // is false, and the toggle shows gyro on.
            this.gyroGroup.Initialize(!Singleton<LocalSaveData>.Instance.GetSaveData(LocalSaveData.KeyGyroOff , false));
            // Power saving shows off when nothing is saved.
            this.powerSaveGroup.Initialize(Singleton<LocalSaveData>.Instance.GetSaveData(LocalSaveData.KeyPowerSaveing, false));
        }

        /// <summary>
        /// 終了
        /// </summary>
        public IEnumerator EndController(Action onComplete)
        {
            // Convert.ToInt64 turns each toggle into 1 or 0 for comparison with the OptionService
            // fields.
            long push_system = System.Convert.ToInt64(this.pushSystemGroup.On);
            long push_appointment = System.Convert.ToInt64(this.pushAppointmentGroup.On);
            long push_guerrilla = System.Convert.ToInt64(this.pushGuerrillaLiveGroup.On);
            long push_ap = System.Convert.ToInt64(this.pushApGroup.On);

            // プッシュ通知何らか値が違うならリクエストを投げる
            if (OptionService.Options.push_system != push_system
                || OptionService.Options.push_appointment != push_appointment
                || OptionService.Options.push_guerrilla != push_guerrilla
                || OptionService.Options.push_ap != push_ap
                )
            {
                // Only the four push fields take toggle values. bgm, se, voice, gyro and
                // power_saving are copied unchanged from OptionService, so slider moves are not
                // part of this request.
                Dorvatro.Options options = new Dorvatro.Options();
                options.bgm = OptionService.Options.bgm;
                options.se = OptionService.Options.se;
                options.voice = OptionService.Options.voice;
                options.push_system = push_system;
                options.push_appointment = push_appointment;
                options.push_guerrilla = push_guerrilla;
                options.push_ap = push_ap;
                options.gyro = OptionService.Options.gyro; // InactiveでREをバインドされてしまうので、別途保存
                options.power_saving = OptionService.Options.power_saving;

                // Waits for the request coroutine, which is given the HeaderAndFooter mask; when
                // no push flag changed, no request is sent.
                yield return OptionService.RequestPostOptionChange(options, InteractableMask.HeaderAndFooter);
            }

            // Stored inverted to match the KeyGyroOff key: a toggle that is on stores false.
            Singleton<LocalSaveData>.Instance.SetSaveData(LocalSaveData.KeyGyroOff, !this.gyroGroup.On);

            Singleton<LocalSaveData>.Instance.SetSaveData(LocalSaveData.KeyPowerSaveing, this.powerSaveGroup.On);

            // onComplete may be null, as when the scene's next-scene interrupt runs this
            // coroutine.
            if (null != onComplete)
            {
                onComplete();
            }
        }
    }
}
