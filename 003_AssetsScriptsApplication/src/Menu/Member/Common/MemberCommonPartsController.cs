/*
 * Runs a return button whose behaviour is a stack of actions: each press pops the most recently
 * added action and runs it. SetReturnAction clears the stack before pushing, while AddReturnAction
 * stacks actions on top. The device back key is redirected to the same button, and a press with an
 * empty stack does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Member.Common
{
    public class MemberCommonPartsController : MemberControllerBase
    {
        [SerializeField]
        UIButton buttonReturn;

        Stack<System.Action> actionStack = new Stack<System.Action>();

        protected override void OnInitailize()
        {
            buttonReturn.onClick.AddListener(OnClickReturnButton);
            BackKeyEvent.AsInterface().RedirectTo(buttonReturn);
        }

        // 戻るボタンクリック時処理
        public void OnClickReturnButton()
        {
            if (actionStack == null || actionStack.Count < 1)
            {
                return;
            }

            // Popped so that each action runs only once; the next press runs the action below it.
            System.Action action = actionStack.Pop();
            action();
        }

        // ボタン押下時動作セット
        public void SetReturnAction(System.Action action)
        {
            actionStack.Clear();
            this.AddReturnAction(action);
        }

        // ボタン押下時動作追加
        public void AddReturnAction(System.Action action)
        {
            actionStack.Push(action);
        }
    }
}
