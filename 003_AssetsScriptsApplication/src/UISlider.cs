/*
 * Slider that also publishes a Unit on OnPointerUpAsObservable each time the pointer is released,
 * after the base Slider handling, and completes that stream when destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

public class UISlider : Slider
{
  private UniRx.Subject<Unit> onPointerUp = new UniRx.Subject<Unit>();

  public System.IObservable<Unit> OnPointerUpAsObservable()
  {
    return onPointerUp;
  }

  public override void OnPointerUp(PointerEventData eventData)
  {
    base.OnPointerUp(eventData);
    onPointerUp.OnNext(Unit.Default);
  }

  protected override void OnDestroy()
  {
    base.OnDestroy();
    onPointerUp.OnCompleted();
    onPointerUp.Dispose();
  }
}
