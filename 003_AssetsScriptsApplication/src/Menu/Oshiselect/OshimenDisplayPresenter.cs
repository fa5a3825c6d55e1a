/*
 * Passes every non-null member selected in the editing status to the display's SetOshimen. The
 * subscription lasts until Dispose is called, and the constructor rejects null arguments.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    ///     推し選択の状況が更新されたとき、表示を更新する役割を持ったクラス。
    /// </summary>
    public class OshimenDisplayPresenter : IDisposable
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        /// <summary>
        ///     表示を担当するオブジェクトと、表示するデータを取得するオブジェクトを受け取るコンストラクタ。
        /// </summary>
        /// <param name="oshimenDisplay">表示を担当するオブジェクト。</param>
        /// <param name="editingStatus">表示するデータを取得するオブジェクト。</param>
        public OshimenDisplayPresenter(IOshimenDisplay oshimenDisplay, IOshimenEditingStatus editingStatus)
        {
            if (oshimenDisplay == null)
            {
                throw new ArgumentNullException("oshimenDisplay");
            }

            if (editingStatus == null)
            {
                throw new ArgumentNullException("editingStatus");
            }

            // With OshimenEditingStatus, the selection is a filtered ReactiveProperty, so an
            // existing selection is shown at once on subscribe and null is never passed on.
            editingStatus.ObserveMemberSelected().Subscribe(oshimenDisplay.SetOshimen).AddTo(compositeDisposable);
        }

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }
    }
}
