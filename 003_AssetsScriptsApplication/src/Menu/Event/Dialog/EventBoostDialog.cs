/*
 * Dialog showing the boost details for one event feature. Set looks up the feature's boosts and
 * fills in member names, rarity bonus text, one pooled node with a thumbnail per boost card, and
 * an optional banner. Nodes are spawned from a SpawningPool prefab registered in Awake, and all
 * thumbnails share the texture maker created there. Each fill step registers its cleanup in
 * compositeDisposable. EndAnimationCallBack clears it so the dialog can be Set again, and
 * OnDestroy disposes it and releases the maker and pool entry.
 */
using DigitalRuby.Pooling;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Quanonia;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Event.Dialog
{
	public class EventBoostDialog : EventDialogBase
	{
		private const string Prefix = "Menu.Event.Dialog.Boost";

		/// <summary>
		/// The pool key joins the prefix with the object's name; a prefab named "Node" gives
		/// "Menu.Event.Dialog.Boost.Node".
		/// </summary>
		private static string PrefabKey(Component node) {
			return string.Format("{0}.{1}", Prefix, node.gameObject.name);
		}

		[SerializeField]
		private Text totaBoostText;

		[SerializeField]
		private List<BoostMember> members;

		[SerializeField]
		private Text boostCardText1;

		[SerializeField]
		private Text boostMemberText2;


		[SerializeField]
		private Transform nodeRoot1;

		[SerializeField]
		private Transform nodeRoot2;

		[SerializeField]
		private EventBoostCardNode nodePrefab;


		[SerializeField]
		private UIButton bannerButton;

		[SerializeField]
		private RawImage bannerImage;

		private Common.TextureMakerController maker;

	

		private MenuResourceManager.TextureResource bannerResource = new MenuResourceManager.TextureResource();
		private Gacha.TextureLoader bannerLoader = new Gacha.TextureLoader();
		private CompositeDisposable compositeDisposable = new CompositeDisposable();

		private void Awake() {

			MenuResourceManager.InitializeThumbnail();
			this.maker = MenuResourceManager.Instance.CreateTextureMakerController ("thumbnailicon", 7);
			this.maker.Initialize ();

			SpawningPool.AddPrefab (PrefabKey(nodePrefab), nodePrefab.gameObject);
		}

		private void OnDestroy() {
			this.maker.Release ();
			SpawningPool.RemovePrefab (PrefabKey(nodePrefab));
			this.compositeDisposable.Dispose ();
		}

		public void Set(Feature feature, List<BoostCardInfo> boostCardInfoList) {

			var boosts = MasterUtil.GetBoostsByFeatureId (feature.id);
			this.SetBoostMembers (boosts);
			this.SetBoostValue (feature.boost_name, boosts);
			this.SetBoostCards (boostCardInfoList);
			this.SetBanner(feature.id);
		}

		private void SetBoostMembers(List<Boost> boosts) {
			// Maps each boost to its card's member and sorts by member id. Members are not
			// de-duplicated, so two boosted cards of the same member fill two slots.
			var members = boosts.Select(boost => {	
				var card = MasterUtil.GetCardMaster(boost.card_id);
				return MasterUtil.GetMemberMaster(card.member_id);
			}).OrderBy(member =>  member.id).ToList();
		
			for (var i = 0; i < this.members.Count; i++) {
				var member = this.members[i];
				// Slots beyond the member count are hidden; with 3 members and 5 slots, slots 3
				// and 4 are turned off.
				member.obj.SetActive(i < members.Count);
				if (member.obj.activeSelf) {
					member.name.text = ParameterTextUtil.MemberFullName(members[i].lastname, members[i].firstname);
				}
			}
		}

		private void SetBoostValue(string label, List<Boost> boosts) {
			
			// Distinct values sorted descending are labelled from ★5 downward. Values 30, 20, 20,
			// 10 give "★5 +30% ★4 +20% ★3 +10%". Aggregate without a seed needs at least one
			// boost.
			var rarityValues = boosts.Select(b => b.value).Distinct().OrderByDescending(val => val).ToList();
			var text = rarityValues.Select((v, i) => string.Format("★{0} +{1}%", 5 - i, v)).Aggregate((a, b) => string.Format("{0} {1}", a, b));
			boostCardText1.text = string.Format("{0}{1}", label, text);

			var other = I2.Loc.ScriptLocalization.Get("Event/LabelOther");
			// The "other" line reads its r5 to r1 rates from the first boost entry only.
			var boost = boosts.FirstOrDefault ();
			boostMemberText2.text = string.Format("{0}★5 +{1}% ★4 +{2}% ★3 +{3}% ★2 +{4}% ★1 +{5}%",
				other, boost.r5, boost.r4, boost.r3, boost.r2, boost.r1);
		}

		private void SetBoostCards(List<BoostCardInfo> boosts) {
			var key = PrefabKey(nodePrefab);
			
			var nodes = new List<EventBoostCardNode> ();
			var thumbnails = new List<Icon.CardThumbnailBaseController>();
			var totalBoost = 0L;

			for (var i = 0; i < boosts.Count; i ++) {
				var boost = boosts[i];
				var thumbnail = Icon.CardThumbnailBaseController.Create(Icon.CardThumbnailBaseController.ThumbnailType.Character, AsyncLoadingManager.Option.Async);
				thumbnail.IconType = Icon.ThumbnailIconController.ThumbnailType.EventBoost;
				thumbnail.SetTextureMaker(this.maker);
				thumbnail.SetCardData(new Dorvatro.Card() {
					card_id = boost.card.id,
					resource_idx = 1
				});
				thumbnail.EnableButton(false);
				thumbnails.Add(thumbnail);

				// The first four nodes go under nodeRoot1 and the rest under nodeRoot2; six cards
				// put nodes 0 to 3 in the first row and 4 to 5 in the second.
				var obj = i < 4 ? this.Spawn(key, this.nodeRoot1) : this.Spawn(key, this.nodeRoot2);
				obj.UpdateNode(boost, thumbnail.transform);
				nodes.Add (obj);
				
				// The total is a plain sum; values 10, 20 and 20 show as "+50%".
				totalBoost += boost.value;
			}

			this.totaBoostText.text = System.String.Format("+{0}%", totalBoost);

			// The cleanup detaches and releases each thumbnail, then returns each node to the
			// pool.
			Disposable.Create (() => {
				thumbnails.ForEach(thumb =>{
					thumb.transform.SetParent(null);
					thumb.Release();
				});
				thumbnails.Clear();
				nodes.ForEach(node => {
					node.transform.SetParent(null);
					SpawningPool.ReturnToCache(node.gameObject);
				});
				nodes.Clear();
			}).AddTo (this.compositeDisposable);
		}
		
		private void SetBanner(long featureId) {
		
			// Picks the EventBoost banner whose feature_id matches; with no match the banner
			// button stays hidden.
			var banner = MasterUtil.GeBannerList(MasterUtil.BannerType.EventBoost).Find(b => b.feature_id == featureId);
			this.bannerButton.gameObject.SetActive (banner != null);
			if (banner != null) {
				var fileName = ResourceBanner.FileName (ResourceBanner.Prefix.Banner41_280x100, (ResourceBanner.Type)banner.resource_type, banner.resource_id, 2);
				
				this.bannerResource.FileName = fileName;
				this.bannerResource.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner41_280x100, fileName);
				
				bannerLoader.Load (bannerImage, bannerResource, this);
				
				this.bannerButton.OnClickAsObservable().Subscribe(_ => {
					// A click opens the event gacha for the banner's resource_id.
					EventSceneManager.Instance.ToEventGacha(banner.resource_id);
				}).AddTo(this.compositeDisposable);
								
				Disposable.Create(() => {
					MenuResourceManager.Instance.UnloadTexResource(this.bannerResource);
				}).AddTo(this.compositeDisposable);
			}
		}
		
		public override void EndAnimationCallBack () {
			// Clear runs the registered cleanups but keeps the composite usable for the next Set.
			this.compositeDisposable.Clear ();
			base.EndAnimationCallBack ();
		}

		private EventBoostCardNode Spawn(string key, Transform parent) {
			// Pooled objects may carry an earlier parent and transform, so the local position,
			// rotation and scale are reset after reparenting.
			var obj = SpawningPool.CreateFromCache (key);
			obj.transform.SetParent(parent, false);
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			obj.SetActive (true);
			return obj.GetComponent<EventBoostCardNode> ();
		}

		/// <summary>
		/// Inspector entry pairing a member slot's root object with its name text.
		/// </summary>
		[System.Serializable]
		private class BoostMember {
			public GameObject obj;
			public Text name;
		}
	}
}
