/*
 * Performs first-launch setup in a fixed order. The asset bundle and asset references and the
 * async loader are initialized before anything loads. The random generator is then seeded with a
 * fixed value, and input, language, sound and menu resources are set up. The coroutine ends only
 * after the async loader reports that all loading is finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu;

namespace Assets.Scripts.Application.Scene
{
    public class Boot : Base<object>
    {
        public Boot(State st = State.Next, string jump = null) : base(st, jump) { }

        public override IEnumerator Initialize(object arg)
        {
            // リソースの初期化
            SingletonBehaviour<AssetBundleReference>.Instance.Initialize();

            // アセットの初期化
            SingletonBehaviour<AssetReference>.Instance.Initialize();

            // AsyncLoadingManagerの初期化
            SingletonBehaviour<AsyncLoadingManager>.Instance.Initialize();

            // 乱数器のタネ
            Singleton<RandXorShift>.Instance.Seed(10);

            // マルチタッチ機能オフ
            Input.multiTouchEnabled = false;

            // とりあえずの言語設定（すぐ変わるので暫定）
            global::I2.Loc.LocalizationManager.SetLanguageAndCode("Japanese", "ja");

            // Sound is initialized with each direct child of the sequence object named Cri; if
            // there is none, Sound is not initialized here.
            for (var i = 0; i < this.Sequence.gameObject.transform.childCount; i++)
            {
                if (this.Sequence.gameObject.transform.GetChild(i).name == "Cri")
                {
                    Singleton<Sound>.Instance.Initialize(this.Sequence.gameObject.transform.GetChild(i).gameObject);
                }
            }

            // メニューリソースマネージャーの初期化
            SingletonBehaviour<MenuResourceManager>.Instance.Initialize();

            // The base initialization runs after the managers above exist and before the wait on
            // downloads.
            yield return base.Initialize(arg);

            // ダウンロード完了待ち
            yield return SingletonBehaviour<AsyncLoadingManager>.Instance.IsFinishLoading();
        }
    }
}
