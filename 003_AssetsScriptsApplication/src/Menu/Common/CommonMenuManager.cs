/*
 * Keeps the shared header and footer controllers alive across scene loads and holds a static table
 * that maps each lowercase scene key to its footer tab and to whether the footer and header are
 * shown. Scene code can switch either bar on or off directly. It can also reserve a header hide
 * with ReserveHideHeader, which OnSceneEndFadeout applies once the scene's fade-out has finished.
 * A direct SetEnableHeader call applies at once and cancels any pending reservation, so the most
 * recent request wins.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
	public class CommonMenuManager : MonoBehaviour {

        /// <summary>
        /// 下メニュー用のコントローラ
        /// </summary>
        [SerializeField]
        private FooterController footer;
        /// <summary>
        /// 下メニュー用のコントローラ
        /// </summary>
        public FooterController Footer{ get{ return footer; } }

        /// <summary>
        /// ヘッダ用のコントローラ
        /// </summary>
        [SerializeField]
        private HeaderController header;
        /// <summary>
        /// ヘッダ用のコントローラ
        /// </summary>
        public HeaderController Header{ get{ return header; } }


        /// <summary>
        /// Per-scene layout entry: the footer tab to highlight, and whether the footer and header
        /// are visible. The setters are private, so an entry cannot change after it is constructed.
        /// </summary>
        public class CommonMenuCondition {

            public FooterController.ActiveScene scene { get; private set; }

            public bool footer { get; private set; }
            public bool header { get; private set; }

            public CommonMenuCondition ( FooterController.ActiveScene scene, bool footer, bool header) {
                this.scene = scene;
                this.footer = footer;
                this.header = header;
            }
        }

        /// <summary>
        /// Keys use the default case-sensitive string comparer, so lookups must use the same
        /// lowercase form. For example, "member" yields the Member tab with the footer on and the
        /// header off, and "beginnerschallenge" hides both bars.
        /// </summary>
        public static readonly Dictionary<string, CommonMenuCondition> CommonMenuConditionScene = new Dictionary<string, CommonMenuCondition> () {
			{ "home",                    new CommonMenuCondition(FooterController.ActiveScene.Home, true, true)},
			{ "member",                  new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "livelesson",              new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "livelessonlauncher",      new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "album",                   new CommonMenuCondition(FooterController.ActiveScene.Other, true, false)},
			{ "gacha",                   new CommonMenuCondition(FooterController.ActiveScene.Gacha, true, false)},
			{ "menu",                    new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "memorial",                new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "myprofile",               new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "oshiselect",              new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "option",                  new CommonMenuCondition(FooterController.ActiveScene.Other, true, false)},
			{ "friend",                  new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "library",                 new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "event01",                 new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "event02",                 new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "event03",                 new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "eventinfo",               new CommonMenuCondition(FooterController.ActiveScene.Other, true, false)},
			{ "eventlivelesson01",       new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "eventlivelesson02",       new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "eventlivelesson03",       new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "help",                    new CommonMenuCondition(FooterController.ActiveScene.Menu, true, false)},
			{ "dearranking",             new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "beginnerschallenge",      new CommonMenuCondition(FooterController.ActiveScene.Other, false, false)},
			{ "tutorialhome01",          new CommonMenuCondition(FooterController.ActiveScene.Home, true, true)},
			{ "tutoriallivelesson01",    new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "tutoriallivelesson02",    new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "tutoriallivelesson03",    new CommonMenuCondition(FooterController.ActiveScene.Other, true, true)},
			{ "tutorialgacha",           new CommonMenuCondition(FooterController.ActiveScene.Gacha, true, false)},
			{ "tutorialmember",          new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "tutorialhome02",          new CommonMenuCondition(FooterController.ActiveScene.Home, true, true)},
            
			{ "functutorialmember",                 new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "functutorialtraining02",             new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "functutorialtraining03",             new CommonMenuCondition(FooterController.ActiveScene.Member, true, false)},
			{ "functutorialappointment",            new CommonMenuCondition(FooterController.ActiveScene.Home, true, true)},
		};


        void Awake() {
            // Passing the component keeps its whole GameObject, so the header and footer survive
            // scene changes.
            DontDestroyOnLoad(this);
        }

        /// <summary>
        /// Pending header hide: set by ReserveHideHeader, applied in OnSceneEndFadeout, and cleared
        /// by SetEnableHeader.
        /// </summary>
        private bool isReserveHideHeader = false;
        public void ReserveHideHeader(bool isEnable) {
            isReserveHideHeader = isEnable;
        }

        public void SetEnableHeader (bool isEnable) {
            header.SetEnable(isEnable);
            // Clearing the flag here makes a reserved hide run at most once, and lets an explicit
            // show cancel a hide that is still pending.
            isReserveHideHeader = false;
        }
        public void SetEnableFooter (bool isEnable) {
            footer.SetEnable(isEnable);
        }
        public bool GetEnableFooter () {
            return footer.GetEnable();
        }
        public void OnSceneEndFadeout() {
            // The hide goes through SetEnableHeader, so applying the reservation also clears it.
            if (isReserveHideHeader)
            {
                this.SetEnableHeader(false);
            }
        }

    }
}
