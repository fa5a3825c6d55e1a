/*
 * Fills one entry of an event's how-to list from a FeatureHowto record and reports presses on its
 * link button. UpdateNode sets the texts, image and button visibility, and OnLinkAsObservable
 * turns button clicks into a stream of that same record for the caller to act on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using UniRx;
using Quanonia;                                                                                    
using Assets.Scripts.Application.Menu.Gacha;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventHowToListNode : MonoBehaviour
  {
    [SerializeField] private Text headerText;
    [SerializeField] private Text bodyText;
    [SerializeField] private UIButton button;
    [SerializeField] private Text buttonText;
    [SerializeField] private RawImage rawImage;
    
    private TextureLoader loader = new TextureLoader();

    public IObservable<FeatureHowto> OnLinkAsObservable(FeatureHowto howto, Quanonia.Feature master, CompositeDisposable disposable)
    {
      var subject = new Subject<FeatureHowto>();

      // The link is checked again at click time against the term at the current app time, so a
      // link that lapsed after UpdateNode ran emits nothing.
      button.OnClickAsObservable()
        .Where(_ => button.gameObject.activeSelf && MasterUtil.IsValidFeatureHowToLink(howto, MasterUtil.GetFeatureTerm(master, AppTimeUtil.Now)))
        .Subscribe(_ => subject.OnNext(howto))
        .AddTo(disposable);

      return subject.AsObservable();
    }

    public void UpdateNode(FeatureHowto howto, MasterUtil.FeatureTerm term, MenuResourceManager.TextureResource res)
    {
      headerText.text = howto.header;
      // Null or empty text hides its label instead of leaving a blank gap.
      headerText.gameObject.SetActive(!string.IsNullOrEmpty(howto.header));

      bodyText.text = howto.body;
      bodyText.gameObject.SetActive(!string.IsNullOrEmpty(howto.body));

      buttonText.text = howto.link_text;
      button.gameObject.SetActive(MasterUtil.IsValidFeatureHowToLink(howto, term));

      rawImage.gameObject.SetActive(res != null);
      if (res != null)
      {
        loader.Load(rawImage, res, this);
      }
    }
  }
}
