using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    /// <summary>
    /// What a Carousel tells the component on its controller object: fill the nodes, refill the
    /// node coming into view, the step that has ended, and the start and end of a move.
    /// </summary>
    public interface ICarouselController
    {
        void OnSetupCarouselNode(int index, List<GameObject> objs);

        void OnUpdateCarouselNode(int index, GameObject obj, Carousel.Direction direction);

        void OnMovedCarouselNode(int beforeIndex, int afterIndex, GameObject obj, Carousel.Direction direction);

        void OnMoveCarousel(bool end);
    }
}
