 /*
  * Shows the before and after status of an item operation as text: each status is held in a
  * reactive property, and from Awake on each new value is turned into text by the subclass's
  * MakeTextByStatus and handed to the base dialog's text setters.
  */
 using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
    public abstract class ItemOperationCompletionDialog<TStatus> : ItemOperationCompletionDialog, IItemOperationCompletionDialog<TStatus>
    {
        [NotNull]
        protected abstract string MakeTextByStatus(TStatus status);

        readonly ReactiveProperty<TStatus> beforeStatusReactiveProperty = new ReactiveProperty<TStatus>();
        readonly ReactiveProperty<TStatus> afterStatusReactiveProperty = new ReactiveProperty<TStatus>();

        protected ItemOperationCompletionDialog()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            // The subscriptions are disposed along with this component, and setting a status equal
            // to the current one pushes no new text.
            beforeStatusReactiveProperty.Select(MakeTextByStatus)
                .Subscribe(SetBeforeStatusText)
                .AddTo(this);

            afterStatusReactiveProperty.Select(MakeTextByStatus)
                .Subscribe(SetAfterStatusText)
                .AddTo(this);
        }

        public void SetBeforeStatus(TStatus value)
        {
            beforeStatusReactiveProperty.Value = value;
        }

        public void SetAfterStatus(TStatus value)
        {
            afterStatusReactiveProperty.Value = value;
        }
    }
}
