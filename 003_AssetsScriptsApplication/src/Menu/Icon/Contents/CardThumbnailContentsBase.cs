/*
 * Wraps a pooled card thumbnail as loadable content. The thumbnail controller is created lazily
 * the first time the load observable is subscribed. It is given the shared texture maker and
 * filled in by the subclass's SetCardData, and IsLoading stays true until then. Dispose returns
 * the controller to the pool. RewardCardThumbnailContents fills the thumbnail with a user card
 * built from a reward and exposes the reward's name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    /// <summary>
    /// カードサムネイルのデータ
    /// </summary>
    public abstract class CardThumbnailContentsBase : IContents, ILoadingContents, IDisposable
    {
        TextureMakerController TextureMaker { get; set; }
        protected CardThumbnailContentsBase(TextureMakerController textureMaker)
        {
            this.TextureMaker = textureMaker;
		}

        protected CardThumbnailBaseController CardThumbnailController { get; private set; }
        
        public virtual UnityEngine.Object Contents
        {
            get { return CardThumbnailController;  }
        }

        public virtual bool IsLoading
        {
            // Loading only means that no controller exists yet. The texture may still be loading
            // inside the controller.
            get { return CardThumbnailController == null; }
        }

		public virtual IObservable<UnityEngine.Object> OnLoadContentsObservable(int cacheLevel = 0)
        {
            // Creation happens synchronously on subscribe. Each subscription either emits the same
            // controller and completes, or errors if creation failed, and a later subscription
            // retries creation.
            return Observable.Create<UnityEngine.Object>(observer =>
            {
                if (CardThumbnailController == null)
                {
					CardThumbnailController = CreateCardThumbnailController();
				}

                if (CardThumbnailController != null)
                {
					observer.OnNext(CardThumbnailController);
					observer.OnCompleted();
				}
                else
                {
					observer.OnError(new NullReferenceException());
				}
                return Disposable.Empty;
			});
		}

		private CardThumbnailBaseController CreateCardThumbnailController()
		{
            // Always the default Character type with no async option.
            var controller = CardThumbnailBaseController.Create();
            if (controller == null)
            {
                return null;
            }
            // The texture maker must be set before SetCardData, because that call starts the
            // thumbnail render.
            controller.SetTextureMaker(this.TextureMaker);
			SetCardData(controller);
            return controller;
		}
        protected abstract void SetCardData(CardThumbnailBaseController controller);

		public void Dispose()
		{
			// Unity's bool conversion also treats a destroyed controller as absent.
			if (!CardThumbnailController)
			{
				return;
			}
            // Returns the controller to the pool. The next load creates a new one.
            CardThumbnailController.Release();
			CardThumbnailController = null;
		}
    }

	public class RewardCardThumbnailContents : CardThumbnailContentsBase, IName
	{
		public RewardCardThumbnailContents(TextureMakerController textureMaker, Quanonia.Reward reward)
			: base(textureMaker)
		{
			MasterReward = reward;
		}
        public RewardCardThumbnailContents(TextureMakerController textureMaker, long masterRewardId)
            : this(textureMaker, MasterUtil.GetRewardFromId(masterRewardId))
		{
		}
		public Quanonia.Reward MasterReward { get; private set; }

        protected override void SetCardData(CardThumbnailBaseController controller)
        {
            // The reward is converted into a user card before it is displayed.
            controller.SetCardData(MasterUtil.CreateUserCardFromReward(MasterReward));
        }

        public virtual string Name
        {
            get
            {
                // Returns an empty name when no reward is held.
                if (MasterReward == null)
                {
                    return string.Empty;
                }
                return MasterReward.name;
            }
        }
    }
}
