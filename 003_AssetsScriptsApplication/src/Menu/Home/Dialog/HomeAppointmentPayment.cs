/*
 * Defines three appointment panels hosted by HomeAppointmentDialog. Before showing a panel, the
 * host sets its onNextDialog, onHideDialog and onReqEndDialog callbacks and its
 * homeAppointmentDialog reference, and each panel moves the flow on through them.
 * HomeAppointmentSetTimer lists one wait duration per distinct master wait group and starts an
 * appointment on the server. HomeAppointmentShorten shows the remaining time, the coin cost and
 * the shortcut items, and HomeAppointmentPayment spends coins or opens the purchase screen when
 * the user is short. Each server call hides the panel first and moves to the next key only when
 * the call completes with a response. In the tutorial, panels skip or replace server calls and
 * edit the dialog's local tutorialAppointment instead.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using Quanonia;
using UniRx;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
  public class HomeAppointmentPayment : HomeAppointmentBase {
    [SerializeField]
    private UINumberText UserCoinText;

    [SerializeField]
    private Text coinText;

    [SerializeField]
    private UIButton paymentButton;

    [SerializeField]
    private UIButton returnButton;

    private void Awake(){
      paymentButton.onClick.AddListener(OnClickPayment);
      returnButton.onClick.AddListener(OnClickReturn);
      // In the tutorial the confirm button from the base class takes the place of the payment
      // button, which UpdateTutorial hides.
      this.tutorialConfirmButton.AddOnClick(new UnityEngine.Events.UnityAction(this.OnClickPaymentTutorial));
      // The device back key acts like the return button and goes back to the shorten panel.
      backKeyButton = returnButton;
    }

    public override void UpdateDialog()
    {
      // A missing currency record shows a balance of 0 rather than failing.
      Dorvatro.Currency currency = UserService.StoredData.currency;
      if (currency == null) {
        UserCoinText.Number = 0;
      }
      else {
        UserCoinText.Number = (int) currency.total_coin;
      }

      string text;
      // If the term has no translation, "{0}" shows the cost as a bare number.
      var isTranslated = LocalizationManager.TryGetTermTranslation("Appointment/LabelAppointmentShortenPayment", out text);
      if (!isTranslated) {
        text = "{0}";
      }

      coinText.text = string.Format(text, AppointmentService.CalcShortenCoin());
      paymentButton.gameObject.SetActive(true);
      base.UpdateDialog();
    }

    private void OnClickPayment()
    {
      // The same null rule applies here. For example, a balance of 40 against a cost of 50 opens
      // the shortage dialog, and nothing is spent.
      var totalCoin = UserService.StoredData.currency == null ? 0 : (int) UserService.StoredData.currency.total_coin;
      var shortenCoin = AppointmentService.CalcShortenCoin();
      if (totalCoin < shortenCoin)
      {
        var confirmationDialog = DialogManager.CreateYesNoDialog("Dialog/LabelShortageDiamond", "Dialog/LabelShortageDiamondMessage", "Dialog/LabelDiamondPurchase", "Dialog/LabelCancel", ShowDiamonPurchase);
        // While the confirmation is open, the back key is redirected to it instead of this panel.
        BackKeyEvent.AsInterface().RedirectTo(confirmationDialog).AddTo(this);
        return;
      }

      // If the appointment already reached the clear status, no coins are requested and the clock
      // sequence plays directly.
      if (AppointmentService.IsStatusClear())
      {
        onNextDialog("shortenAnimation");
        return;
      }

      if (onHideDialog != null)
      {
        onHideDialog();
      }

      // Passes "0" where the shortcut items in HomeAppointmentShorten pass their own item ID.
      AppointmentService.RequestShorten(0.ToString()).ToObservable().Subscribe(_ => {}, () =>
      {
        if (AppointmentService.Response == null) {
          Debug.LogError("api response error.");
          return;
        }

        onNextDialog("shortenAnimation");
      })
      .AddTo(this);
    }

    private void OnClickReturn()
    {
      onNextDialog("shortenAppointment");
    }

    public void ShowDiamonPurchase()
    {
      // Hides this panel and lifts the blind screen so the purchase screen can be used.
      // OnClosePayment restores both.
      onHideDialog();
      HomeDialogManager.Instance.ShowBlindScreen(false);
      IAPManager.Instance.ShowPayment(OnClosePayment, null).Subscribe().AddTo(this);
    }

    public override void UpdateTutorial() {
      base.UpdateTutorial();
      string text;
      var isTranslated = LocalizationManager.TryGetTermTranslation("Appointment/LabelAppointmentShortenPayment", out text);
      if (!isTranslated) {
        text = "{0}";
      }

      // The tutorial shows a cost of 0 and hides the real payment button.
      coinText.text = string.Format(text, 0);
      paymentButton.gameObject.SetActive(false);
    }

    private void OnClickPaymentTutorial()
    {
      if (onHideDialog != null) {
        onHideDialog();
      }

      FuncTutorialService.RequestPostAppointment(MasterUtil.FuncTutorialTitle.Appointment.ToString()).ToObservable().Subscribe(_ => {}, () =>
      {
        if (AppointmentService.Response == null) {
          Debug.LogWarning("api response error.");
          return;
        }

        var appointment = UserService.Appointment;
        // The constant is a wait group in hours, converted to minutes as in AppointmentTimer. For
        // example, 3 becomes 180. Only the local tutorialAppointment is changed, and its being
        // non-null later sends EndShortenAnimation to the clear text.
        var constantValue = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_appointment_time, 0L);
        homeAppointmentDialog.tutorialAppointment.short_min = constantValue * 60L;
        homeAppointmentDialog.tutorialAppointment.status = 3L;
        onNextDialog("shortenAnimation");
      })
      .AddTo(this);
    }

    private void OnClosePayment()
    {
      HomeDialogManager.Instance.ShowBlindScreen(true);
      // Reopening this panel runs UpdateDialog again, so the balance shown reflects any purchase.
      onNextDialog("apponintmentPayment");
    }
  }


  public class HomeAppointmentSetTimer : HomeAppointmentBase {
    [SerializeField]
    private UIScrollRectSnap scrollRect;

    [SerializeField]
    private UIButton confirmButton;

    [SerializeField]
    private GameObject timeListPrefab;

    private void Awake() {
      confirmButton.onClick.AddListener(onClickConfirm);
      tutorialConfirmButton.AddOnClick(onClickConfirmTutorial);
      backKeyButton = cancelButton;
      // Collects each distinct wait group from the Appointment master, in master order. These
      // groups are the choices in the scroll list.
      List<long> waitGroupList = Enumerable.ToList(MasterCacher.Instance.GetMaster<Appointment>().Select(a =>{return a.wait_group;}).Distinct());
      List<AppointmentTimer> timerList = new List<AppointmentTimer>();
      foreach (long waitGroup in waitGroupList) {
        timerList.Add(new AppointmentTimer(waitGroup));
      }

      // Creates one scroll node per wait group. A prefab without the node component returns early,
      // which leaves the remaining nodes uncreated and the scroll position unreset.
      for (int i = 0; i < timerList.Count; i++) {
        RectTransform rectTransform = Instantiate<GameObject>(timeListPrefab).GetComponent<RectTransform>();
        rectTransform.gameObject.SetActive(false);
        rectTransform.SetParent(scrollRect.content.transform, false);
        rectTransform.name = string.Format("TimerNode{0}", i);
        HomeAppointmentTimerListNode component = rectTransform.GetComponent<HomeAppointmentTimerListNode>();
        if (component == null) {
          Debug.LogFormat("Timer List Node is null", new object[0]);
          return;
        }
        
        component.UpdateTimer(timerList[i]);
        rectTransform.gameObject.SetActive(true);
      }

      scrollRect.content.anchoredPosition = Vector2.zero;
    }

    public class AppointmentTimer{
        public string Hour;
        public string Minute;

        /// <summary>
        /// Takes a wait group in hours and keeps it as text in both units. For example, 2 gives
        /// Hour "2" and Minute "120".
        /// </summary>
        public AppointmentTimer(long h) {
            Hour = h.ToString();
            Minute = (h * 60L).ToString();
        }
    }

    private void onClickConfirm() {
      // The snapped item is the duration the user picked. The request is not sent if nothing is
      // snapped.
      GameObject currentItem = scrollRect.GetCurrentItem();
      if (currentItem == null) {
        Debug.LogFormat("Selected Object is null", new object[0]);
        return;
      }

      HomeAppointmentTimerListNode component = currentItem.GetComponent<HomeAppointmentTimerListNode>();
      if (component == null) {
        Debug.LogFormat("Timer List Node is null", new object[0]);
        return;
      }

      if (onHideDialog != null) {
        onHideDialog();
      }

      // Only a completed call with a ResponseResult moves on to the start panel.
      AppointmentService.RequestStart(component.GetMinute()).ToObservable().Subscribe(_ => {}, () => {
        if (AppointmentService.ResponseResult == null) {
          Debug.LogError("api response error.");
          return;
        }

        onNextDialog("startApponintment");
      })
      .AddTo(this);
    }

    public override void UpdateDialog() {
      scrollRect.enabled = true;
      confirmButton.gameObject.SetActive(true);
      base.UpdateDialog();
    }

    public override void UpdateTutorial() {
      base.UpdateTutorial();
      long constantValue = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_appointment_time, 0L);
      List<long> list = Enumerable.ToList(MasterCacher.Instance.GetMaster<Appointment>().Select(a => a.wait_group).Distinct());
      // Snaps to the node whose wait group equals the tutorial constant and locks scrolling there.
      // If no group matches, the list stays scrollable.
      for (int i = 0; i < list.Count; i++) {
        if (list[i] == constantValue) {
          scrollRect.MoveToNodeIndex(i, 0f);
          scrollRect.enabled = false;
          break;
        }
      }
      confirmButton.gameObject.SetActive(false);
    }

    private void onClickConfirmTutorial() {
      // Builds the tutorial appointment locally without a server call. It starts now and waits the
      // constant's hours in minutes.
      Dorvatro.Appointment appointment = new Dorvatro.Appointment();
      appointment.start_date = AppTimeUtil.Now.ToString("yyyy-MM-dd HH:mm:ss");
      long constantValue = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_appointment_time, 0L);
      appointment.wait_min = constantValue * 60L;
      appointment.status = 1L;
      homeAppointmentDialog.tutorialAppointment = appointment;
      onNextDialog("startApponintment");
    }
  }

  public class HomeAppointmentShorten : HomeAppointmentBase {
    private	const string RemainHourMinuteTerm = "Appointment/LabelRemainHourMinute";

    /// <summary>
    /// Tracks the spawned shortcut nodes so EndAnimationCallBack can unload and destroy them.
    /// </summary>
    private	List<HomeAppointmentShortenItemNode> nodeList = new List<HomeAppointmentShortenItemNode>();

    [SerializeField]
    private UIButton cancelShortenButton;

    [SerializeField]
    private UIButton shortenButton;

    [SerializeField]
    private UINumberText UserCoinText;

    [SerializeField]
    private UINumberText coinText;

    [SerializeField]
    private Text remainText;

    [SerializeField]
    private GameObject shortenItemPrefab;

    [SerializeField]
    private Transform itemGroup;

    void Awake() {
      cancelShortenButton.onClick.AddListener(OnCancelShorten);
      shortenButton.onClick.AddListener(OnClickShorten);
      backKeyButton = cancelShortenButton;
    }

    public override void UpdateDialog() {
      SetShortenItemList();
      // Outside the tutorial, tutorialAppointment is null because Show resets it. The hour and
      // minute split turns 5430 seconds into 1 and 30, shown as "1:30" by the fallback format.
      int remainSecond = AppointmentService.CalcRemainingSecond(homeAppointmentDialog.tutorialAppointment);
      string message;
      if (!LocalizationManager.TryGetTermTranslation(RemainHourMinuteTerm, out message)) {
        message = "{0}:{1}";
      }

      int hours = remainSecond / 3600;
      int minutes = remainSecond % 3600 / 60;
      remainText.text = string.Format(message, hours, minutes);
      Dorvatro.Currency currency = UserService.StoredData.currency;
      if (currency == null) {
        UserCoinText.Number = 0;
      }
      else {
        UserCoinText.Number = (int)currency.total_coin;
      }
      coinText.Number = AppointmentService.CalcShortenCoin();
      base.UpdateDialog();
    }

    /// <summary>
    /// Unloads icons and destroys the nodes when the panel closes, so the next UpdateDialog builds
    /// the list again.
    /// </summary>
    public override void EndAnimationCallBack() {
      foreach (HomeAppointmentShortenItemNode node in nodeList) {
        node.UnloadIcon();
        Destroy(node.gameObject);
      }

      nodeList.Clear();
      base.EndAnimationCallBack();
    }

    private void SetShortenItemList() {
      // Existing children mean the list is already built, which stops the nodes being duplicated
      // on repeated updates.
      if (itemGroup.childCount > 0) {
        return;
      }

      // Items are ordered by value, largest first. An empty list or a missing prefab leaves the
      // group empty.
      List<Quanonia.Item> list = MasterUtil.GetItemList(MasterUtil.ItemType.AppointmentShortcut)
        .OrderByDescending(item =>
      {
        return item.value;
      })
      .ToList();
      if (list.Count == 0) {
        return;
      }

      if (shortenItemPrefab == null) {
        return;
      }

      for (int i = 0; i < list.Count; i++) {
        RectTransform rectTransform = Instantiate<GameObject>(shortenItemPrefab).GetComponent<RectTransform>();
        rectTransform.gameObject.SetActive(false);
        rectTransform.SetParent(itemGroup, false);
        rectTransform.name = string.Format("ShortenItemNode{0}", i);
        HomeAppointmentShortenItemNode component = rectTransform.GetComponent<HomeAppointmentShortenItemNode>();
        if (component == null) {
          Debug.LogFormat("Shorten List Node is null", new object[0]);
          return;
        }

        // A node tap calls OnClickNode with that item's ID, which shortens the appointment.
        component.onClickNode = OnClickNode;
        component.UpdateNode(list[i]);
        rectTransform.gameObject.SetActive(true);
        nodeList.Add(component);
      }
    }

    private void OnClickShorten() {
      onNextDialog("apponintmentPayment");
    }

    private void OnCancelShorten() {
      onNextDialog("checkApponintment");
    }

    private void ShortenAppointment(string itemID) {
      // As in the payment panel, an appointment that is already clear skips the request and goes
      // straight to the clock sequence.
      if (AppointmentService.IsStatusClear()) {
        onNextDialog("shortenAnimation");
        return;
      }

      if (onHideDialog != null) {
        onHideDialog();
      }

      AppointmentService.RequestShorten(itemID).ToObservable().Subscribe(_ => {}, () => {
        if (AppointmentService.Response == null) {
          Debug.LogWarning("api response error.");
          return;
        }

        onNextDialog("shortenAnimation");
      });
    }

    public void OnClickNode(long itemID) {
      ShortenAppointment(itemID.ToString());
    }

    public override void UpdateTutorial() {
      base.UpdateTutorial();
      coinText.Number = 0;
    }
  }
}
