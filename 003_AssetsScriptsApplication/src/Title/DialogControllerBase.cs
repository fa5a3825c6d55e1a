/*
 * Base lifecycle for a dialog MonoBehaviour: Initialize hides the GameObject, StartController
 * stores the callback and clears the finished flag, and EndController sets the flag and passes a
 * Hashtable result to the stored callback, if one was given.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Title
{
    public class DialogControllerBase : MonoBehaviour
    {
        protected bool endDialog = false;
        private System.Action<Hashtable> returnCallback = null;


        public virtual void Initialize()
        {
            this.gameObject.SetActive(false);
        }
        public virtual void StartController(object param, System.Action<Hashtable> callback)
        {
            this.returnCallback = callback;
            this.endDialog = false;
        }

        protected virtual void EndController(Hashtable returnValue)
        {
            this.endDialog = true;

            if (this.returnCallback != null)
            {
                this.returnCallback(returnValue);
            }
        }
    }
}
