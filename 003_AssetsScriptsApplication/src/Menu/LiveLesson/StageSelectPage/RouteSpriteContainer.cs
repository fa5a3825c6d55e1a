/*
 * Holds three route sprites assigned in the Unity inspector and returns the one matching a stage
 * route type, looking it up through a dictionary built on first use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    public class RouteSpriteContainer : MonoBehaviour
    {
        [SerializeField]
        private Sprite clearRouteSprite;
        [SerializeField]
        private Sprite challengeRouteSprite;
        [SerializeField]
        private Sprite unreachedRouteSprite;
        /// <summary>
        /// Filled on the first read of RouteSprites and reused afterwards, so later changes to the
        /// sprite fields do not reach it.
        /// </summary>
        private Dictionary<StageButtonModel.RouteType, Sprite> routeSprites;

        public Sprite ClearRouteSprite
        {
            get { return this.clearRouteSprite; }
        }

        public Sprite ChallengeRouteSprite
        {
            get { return this.challengeRouteSprite; }
        }

        public Sprite UnreachedRouteSprite
        {
            get { return this.unreachedRouteSprite; }
        }

        private Dictionary<StageButtonModel.RouteType, Sprite> RouteSprites
        {
            get
            {
                if (this.routeSprites != null)
                {
                    return this.routeSprites;
                }

                // Copies the current values of the three sprite fields, mapping Clear, Challenge
                // and Unreached to one sprite each.
                this.routeSprites = new Dictionary<StageButtonModel.RouteType, Sprite>()
                {
                    { StageButtonModel.RouteType.Clear, this.ClearRouteSprite },
                    { StageButtonModel.RouteType.Challenge, this.ChallengeRouteSprite },
                    { StageButtonModel.RouteType.Unreached, this.UnreachedRouteSprite },
                };

                return this.routeSprites;
            }
        }

        public Sprite GetSprite(StageButtonModel.RouteType type)
        {
            Sprite sprite;
            // A route type outside the three mapped values gives null instead of throwing.
            if (!this.RouteSprites.TryGetValue(type, out sprite))
            {
                return null;
            }

            return sprite;
        }
    }
}
