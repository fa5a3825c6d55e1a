/*
 * Displays one help entry's title in a list row and passes its button clicks out as an observable,
 * leaving what a click does to whoever subscribes.
 */
using System;
using Assets.Scripts.Application.UI;
using Quanonia;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Help
{
    public class HelpChildListNode : MonoBehaviour
    {
        [SerializeField]
        private Text title;

        [SerializeField]
        private UIButton button;

        public IObservable<Unit> OnChildClickAsObservable()
        {
            return this.button.OnClickAsObservable();
        }

        public void UpdateNode(Quanonia.Help help)
        {
            this.title.text = help.title;
        }
    }
}
