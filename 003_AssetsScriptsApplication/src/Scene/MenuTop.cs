/*
 * Runs the main game menu scene. Initialize creates a ManagerBase whose IsDone flag ends the
 * scene, waits for an active MenuRoot and opens the part chosen by the argument. It then
 * subscribes to the menu's scene-change and unlocked-story events before waiting for the menu to
 * be ready. Either event sets that flag, so the menu closes after the first valid jump or once the
 * new-story dialog is closed.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.Shop;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class MenuTop : Base<object>
    {
        /// <summary>
        /// IsDone reads this without a null check, so it is usable only after Initialize has
        /// created it.
        /// </summary>
        private ManagerBase _resultBase;

        public MenuTop(Base.State st = Base.State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("gamemenu");
        }

        public override IEnumerator Initialize(object arg)
        {
            yield return base.Initialize(arg);
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1));
            _resultBase = new GameObject {name = "MenuBase"}.AddComponent<ManagerBase>();
            _resultBase.StartScene(this);

            MenuRoot menu;
            // Polls every 0.1 seconds until a MenuRoot is active, then takes the first one.
            while ((menu = MenuRoot.GetActiveInstances().FirstOrDefault()) == null)
                yield return new WaitForSeconds(0.1f);

            // The argument type picks the start part. MenuParts is used directly, and
            // MenuParameters sets a root and then changes to its first part. Shops maps to the
            // shop or kakera shop root. Anything else, including null, opens Top.
            if (arg is MenuParts)
                menu.SetRootPart((MenuParts)arg);
            else if (arg is MenuParameters)
            {
                var param = (MenuParameters)arg;
                menu.SetRootPart(param.RootPart);
                menu.ChangePart(param.FirstPart);
            }
            else if (arg is Shops)
            {
                switch ((Shops)arg)
                {
                    case Shops.NormalShop:
                        menu.SetRootPart(MenuParts.Shop);
                        break;
                    case Shops.KakeraShop:
                        menu.SetRootPart(MenuParts.KakeraShop);
                        break;
                }
            }
            else
                menu.SetRootPart(MenuParts.Top);

            // 次のシーンへの遷移先を決める
            menu.ObserveChangeScene().Where(x => SequenceComponent.IsExist(x)).Take(1).Subscribe(x =>
            {
                // Only the first change to a name that SequenceComponent knows is handled, and it
                // becomes the jump target. "option" and "inquiry" pass MenuParameters with Top as
                // root and OptionMenu as first part, and every other target gets null.
                SetState(Base.State.Jump, x);
                if (x == "option" || x == "inquiry")
                    SequenceArg.Set<object>(new MenuParameters(MenuParts.Top, MenuParts.OptionMenu));
                else
                    SequenceArg.Set((object)null);

                // メニュー画面を閉じる
                if (_resultBase != null)
                    _resultBase.IsDone = true;
            }).AddTo(menu);

            // 続きのストーリーを開いた
            menu.ObserveNotifyUnlockedStory().Take(1).Subscribe(_ =>
            {
                var dialog = DialogManager.CreateOpenNewStoryDialog(__ =>
                {
                    _resultBase.IsDone = true;
                    return true;
                }, this);
                // While the new-story dialog is open, the back key goes to that dialog.
                BackKeyEvent.AsInterface().RedirectTo(dialog);
            }).AddTo(menu);

            // 準備完了待ち
            yield return menu.ObserveReady().ToYieldInstruction();
        }

        /// <summary>メニューが閉じたら終了となります。</summary>
        public override bool IsDone()
        {
            return _resultBase.IsDone;
        }

        /// <summary>メニューのインスタンスを取得し、ShopRootBaseクラスのshopKindフィールドに値を入れます。</summary>
        private static void SetShopKind(MenuRoot menu, Shops shopKind)
        {
            var t = menu.transform.Find("Root/ShopTop").gameObject;
            foreach (var shop in t.GetComponents<ShopRootBase>())
            {
                SetShopKind(shop, shopKind);
            }
        }

        /// <summary>ShopRootBaseクラスのshopKindフィールドに値を入れます。</summary>
        private static void SetShopKind(ShopRootBase shop, Shops shopKind)
        {
            var f = typeof(ShopRootBase).GetField("shopKind", BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null)
            {
                throw new System.InvalidOperationException();
            }
            f.SetValue(shop, shopKind);
        }
    }
}
