/*
 * Reports events to two attribution services. Initialize configures AsatPlugin and starts its
 * tracking. SaleCompleted and TutorialCompleted each send one event to AsatPlugin and one to
 * Adjust. Adjust event tokens are chosen per platform; on anything but Android and iPhone they are
 * null, and both event methods return before sending to either service.
 */
using System;
using UnityEngine;
using Assets.Scripts.Build;
using com.adjust.sdk;
using RuntimePlatform = UnityEngine.RuntimePlatform;

namespace Assets.Scripts.Application.Util
{
  public static class Ads
  {
    private const string iOSAccessCode = "YOUR_ASAT_IOS_ACCESS_CODE";

    private const string AsatTutorial = "brarevel002";
    private const string AsatSale = "brarevel001";

    private static string AdjustTutorial
    {
      get
      {
        switch (UnityEngine.Application.platform)
        {
          case RuntimePlatform.Android:
            return "YOUR_ADJUST_TUTORIAL_TOKEN_ANDROID";
          case RuntimePlatform.IPhonePlayer:
            return "YOUR_ADJUST_TUTORIAL_TOKEN_IOS";
          default:
            return null;
        }
      }
    }
    private static string AdjustSale
    {
      get
      {
        switch (UnityEngine.Application.platform)
        {
          case RuntimePlatform.Android:
            return "YOUR_ADJUST_SALE_TOKEN_ANDROID";
          case RuntimePlatform.IPhonePlayer:
            return "YOUR_ADJUST_SALE_TOKEN_IOS";
          default:
            return null;
        }
      }
    }

    public static void Initialize()
    {
      Debug.Log("Ads Initialized");

      if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
      {
        AsatPlugin.iOSAccessCode = iOSAccessCode;
      }

      // Sandbox is the default and only a Production build turns it off, so every other
      // environment reports to sandbox.
      AsatPlugin.sandbox = true;

      if (BuildInfomation.Instance.Build.Environment == BuildEnvironment.Production)
      {
        AsatPlugin.sandbox = false;
      }
      AsatPlugin.Track();
    }

    public static void SaleCompleted(int priceYen)
    {
      if (AdjustSale == null) return;

      // The price goes to both services in yen: to AsatPlugin as a double with count 1, and to
      // Adjust as revenue in JPY.
      AsatPlugin.EventWithPrice(AsatSale, "JPY", (double)priceYen, 1);

      var adjustEvent = new AdjustEvent(AdjustSale);
      adjustEvent.setRevenue(priceYen, "JPY");
      Adjust.trackEvent(adjustEvent);
    }

    public static void TutorialCompleted()
    {
      if (AdjustTutorial == null) return;

      AsatPlugin.Event(AsatTutorial, 1);
      var adjustEvent = new AdjustEvent(AdjustTutorial);
      Adjust.trackEvent(adjustEvent);
    }
  }
}
