/*
 * Shows one reward in a ranking reward group: its name, a localized quantity and a reward icon
 * that is created once and updated on later calls.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.EventInfo.Model;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventRankingRewardNode : MonoBehaviour
  {
    [SerializeField] private Transform iconRoot;
    [SerializeField] private Text nameText;
    [SerializeField] private Text numText;

    private RewardIconController icon;

    public System.IDisposable UpdateNode(EventRankingRewardPair reward)
    {
      var quantityTerm = LocalizationManager.GetTermTranslation("LabelItemNumber");

      nameText.text = reward.bonus.GetName();
      // The localized term is a format string that takes the quantity as its first argument.
      numText.text = string.Format(quantityTerm, reward.bonus.Params.Quantity);
      if(icon == null)
      {
        icon = RewardIconController.Create(reward.reward, true);
        var trans = icon.transform;
        trans.SetParent(iconRoot, false);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
      }
      else
      {
        icon.UpdateReward(reward.reward, true);
      }

      // The icon's contents are returned so the group node can release them with its other
      // disposables; the result is null when the contents are not IDisposable.
      return icon.Contents as System.IDisposable;
    }

    public void Dispose()
    {
      if (icon != null)
      {
        icon.Dispose();
        // Clearing the field makes the next UpdateNode create a new icon.
        icon = null;
      }
    }
  }
}
