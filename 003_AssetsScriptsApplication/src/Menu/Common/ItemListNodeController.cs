/*
 * Drives one row of an item list: it fills the name and description texts, builds an item icon
 * from a prefab, and shows or hides the sell, use, buy, invert use and invert buy buttons and a
 * new badge. OnInitialize must run first, since the icon methods all go through the icon
 * controller it creates. Destroy clears that controller and removes the icon instance. Every click
 * callback receives the same transition animation controller that SetupTransitionAnimation
 * configures.
 */
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Common{
// アイテム一覧に表示するプレハブのアイテム一つ分のコントローラー
public class ItemListNodeController : ControllerBase{
	// セットアップでわたされる参照
	[SerializeField]
	private GameObject            objectBase;
	[SerializeField]
	private Text                  textItemName;
	[SerializeField]
	private Text                  textItemDescription;
	[SerializeField]
	private GameObject            objectLoadingItemIcon;
	[SerializeField]
	private Transform             transformItemIcon;
	[SerializeField]
	private TransisionAnimationController transitionAnimationController;
	[SerializeField]
	private GameObject            objectBtnSell;
	[SerializeField]
	private UIButton              buttonBtnSell;
	[SerializeField]
	private GameObject            objectBtnUse;
	[SerializeField]
	private UIButton              buttonBtnUse;
	[SerializeField]
	private GameObject            objectBtnInvertUse;
	[SerializeField]
	private UIButton              buttonBtnInvertUse;
	[SerializeField]
	private GameObject            objectBtnBuy;
	[SerializeField]
	private UIButton              buttonBtnBuy;
	[SerializeField]
	private GameObject            objectBtnInvertBuy;
	[SerializeField]
	private UIButton              buttonBtnInvertBuy;
	[SerializeField]
	private GameObject            objectNewBadge;
	[SerializeField]
	private GameObject            prefabItemIcon;
	
	// コントローラからわたされる参照
	private GameObject            instanceItemIcon;
	private ItemIconNodeController controllerItemIcon;
	
	// ---------------------------------------------------------
	public void OnInitialize(){
		// アイテムのアイコンを作る
		{
			instanceItemIcon = (GameObject)GameObject.Instantiate(prefabItemIcon);
			controllerItemIcon = instanceItemIcon.GetComponent<ItemIconNodeController>();
			// With worldPositionStays false, the new icon takes its position and scale relative to
			// transformItemIcon instead of keeping its world placement.
			instanceItemIcon.transform.SetParent(transformItemIcon, false);
			// The icon's own button is switched off. The invert buttons' UIButton components are
			// disabled, while their GameObjects are still shown or hidden by EnableButtonInvertUse
			// and EnableButtonInvertBuy.
			controllerItemIcon.EnableButton(false);
			buttonBtnInvertUse.enabled = false;
			buttonBtnInvertBuy.enabled = false;
		}
	}

	public void Destroy(){
		// After this, methods that use controllerItemIcon, such as SetItemNum, throw
		// NullReferenceException until OnInitialize runs again.
		controllerItemIcon = null;
		GameObject.Destroy(instanceItemIcon);
	}

	public void SetupTransitionAnimation(GameObject moveTarget, GameObject scaleTarget){
		// The controller configured here is the one handed to every click callback, so configure
		// it before any button can be clicked.
		transitionAnimationController.Awake(moveTarget, scaleTarget);
	}

	public void SetItemName(string itemName){
		textItemName.text = itemName;
	}

	public void SetItemDescription(string itemDescription){
		textItemDescription.text = itemDescription;
	}

	public Transform GetTransformLoadingItemIcon(){
		// Returns the loading object's transform, not transformItemIcon, which is where the icon
		// instance lives.
		return objectLoadingItemIcon.transform;
	}

	public void SetTextureLoadingItemIcon(Texture2D texture){
		controllerItemIcon.SetTextureItemIcon(texture);
	}

	// 表示しているアイテムのアイコンに数字を表示する
	public void SetItemNum(long itemNum){
		controllerItemIcon.SetItemNum(itemNum);
	}

	public void EnableObjectLoadingItemIcon(bool isEnable){
		// Toggles the loading object and the whole icon together; EnableLoadingItemIcon only
		// toggles the icon's raw image.
		objectLoadingItemIcon.SetActive(isEnable);
		controllerItemIcon.EnableItemIcon(isEnable);
	}

	public void EnableLoadingItemIcon(bool isEnable){
		controllerItemIcon.EnableItemIconRawImage(isEnable);
	}

	public void EnableButtonSell(bool isEnable){
		objectBtnSell.SetActive(isEnable);
	}

	public void SetOnClickActionButtonSell(UnityAction<TransisionAnimationController> action){
		// Each call adds one more listener instead of replacing the earlier ones, so registering
		// twice runs the action twice per click.
		buttonBtnSell.onClick.AddListener(() => {
			action(transitionAnimationController);
		});
	}

	public void EnableButtonUse(bool isEnable){
		objectBtnUse.SetActive(isEnable);
	}

	public void SetOnClickActionButtonUse(UnityAction<TransisionAnimationController> action){
		buttonBtnUse.onClick.AddListener(() => {
			action(transitionAnimationController);
		});
	}

	public void EnableButtonInvertUse(bool isEnable){
		objectBtnInvertUse.SetActive(isEnable);
	}

	public void SetOnClickActionButtonInvertUse(UnityAction<TransisionAnimationController> action){
		buttonBtnInvertUse.onClick.AddListener(() => {
			action(transitionAnimationController);
		});
	}

	public void EnableButtonBuy(bool isEnable){
		objectBtnBuy.SetActive(isEnable);
	}

	public void SetOnClickActionButtonBuy(UnityAction<TransisionAnimationController> action){
		buttonBtnBuy.onClick.AddListener(() => {
			action(transitionAnimationController);
		});
	}

	public void EnableButtonInvertBuy(bool isEnable){
		objectBtnInvertBuy.SetActive(isEnable);
	}

	public void SetOnClickActionButtonInvertBuy(UnityAction<TransisionAnimationController> action){
		buttonBtnInvertBuy.onClick.AddListener(() => {
			action(transitionAnimationController);
		});
	}

	public void EnableNewBadge(bool isEnable){
		objectNewBadge.SetActive(isEnable);
	}

	public void AllButtonNotActive(){
		// Hides all five action buttons and leaves the new badge as it is.
		EnableButtonSell(false);
		EnableButtonUse(false);
		EnableButtonInvertUse(false);
		EnableButtonBuy(false);
		EnableButtonInvertBuy(false);
	}
}}
