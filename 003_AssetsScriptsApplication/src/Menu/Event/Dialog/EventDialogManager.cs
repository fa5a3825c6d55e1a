/*
 * Event-menu dialog manager that reuses the gacha dialog manager unchanged and adds no members.
 */
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.AsyncLoading;

namespace Assets.Scripts.Application.Menu.Event.Dialog
{
    public class EventDialogManager : Assets.Scripts.Application.Menu.GachaCommon.Dialog.GachaDialogManager
    {
    }
}
