/*
 * Event-menu dialog base that adds nothing to the gacha dialog base except an empty public
 * constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.AsyncLoading;

namespace Assets.Scripts.Application.Menu.Event.Dialog
{
	public class EventDialogBase : Assets.Scripts.Application.Menu.GachaCommon.Dialog.GachaDialogBase {

        public EventDialogBase() { }
	}
}
