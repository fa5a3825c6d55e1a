/*
 * Public methods, one per stage slot, start a named sequence on the ChibiCharacterController found
 * under that slot's GameObject. Each one funnels into StartSequence, which asks GetController for
 * the controller. GetController resolves a position to its serialized GameObject once and caches
 * the result per position, null included. Dispose or disabling the component clears that cache, so
 * the next call looks the controllers up again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage.ChibiCharacterStage
{
    public class AnimationEvents : MonoBehaviour, IDisposable
    {
        [SerializeField] private GameObject center;
        [SerializeField] private GameObject left;
        [SerializeField] private GameObject right;
        [SerializeField] private GameObject leftLeft;
        [SerializeField] private GameObject rightRight;

        /// <summary>
        /// Holds one entry per position once it has been looked up, including null when nothing was
        /// found, so a missing slot is searched only once until the cache is cleared.
        /// </summary>
        private readonly Dictionary<Position, ChibiCharacterController> controllerCache = new Dictionary<Position, ChibiCharacterController>();

        public void Center(string sequenceName)
        {
            StartSequence(Position.Center, sequenceName);
        }

        public void Left(string sequenceName)
        {
            StartSequence(Position.Left, sequenceName);
        }

        public void Right(string sequenceName)
        {
            StartSequence(Position.Right, sequenceName);
        }

        public void LeftLeft(string sequenceName)
        {
            StartSequence(Position.LeftLeft, sequenceName);
        }

        public void RightRight(string sequenceName)
        {
            StartSequence(Position.RightRight, sequenceName);
        }

        private void StartSequence(Position position, string sequenceName)
        {
            var controller = GetController(position);
            // A null result means the slot has no assigned object or no controller among its
            // children, and then the call does nothing.
            if (controller == null)
            {
                return;
            }

            controller.StartSequence(sequenceName);
        }

        private ChibiCharacterController GetController(Position position)
        {
            ChibiCharacterController cachedController;
            if (controllerCache.TryGetValue(position, out cachedController))
            {
                return cachedController;
            }

            GameObject target = null;
            switch (position)
            {
                case Position.Center:
                    target = center;
                    break;
                case Position.Left:
                    target = left;
                    break;
                case Position.Right:
                    target = right;
                    break;
                case Position.LeftLeft:
                    target = leftLeft;
                    break;
                case Position.RightRight:
                    target = rightRight;
                    break;
            }

            cachedController = null;
            // Unity's object truth test skips a GameObject that is unassigned or destroyed, and in
            // that case null is cached.
            if (target)
            {
                cachedController = target.GetComponentInChildren<ChibiCharacterController>();
            }
            // Add cannot meet a duplicate key here because TryGetValue has just missed for this
            // position.
            controllerCache.Add(position, cachedController);
            return cachedController;
        }

        public void Dispose()
        {
            controllerCache.Clear();
        }

        /// <summary>
        /// Clearing on disable drops the cached controllers, so the first call after re-enable
        /// searches the children again.
        /// </summary>
        private void OnDisable()
        {
            Dispose();
        }
        
        private enum Position
        {
            Center,
            Left,
            Right,
            LeftLeft,
            RightRight
        }
    }
}
