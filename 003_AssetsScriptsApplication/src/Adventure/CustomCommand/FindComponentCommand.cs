using Assets.Scripts.Application.Adventure.ResourceFile;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    ///  コンポーネントを検索するコマンド
    /// (暫定対応)
    /// </summary>
    /// <remarks>
    /// ADVEngine 独自ファイルロード対応のためコンテナに保持されているインスタンスからの検索
    /// 見つからなかった場合は従来のヒエラルキーからの探索を行う
    /// </remarks>
    public abstract class FindComponentCommand : AdvCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindComponentCommand"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="container">The container.</param>
        protected FindComponentCommand(StringGridRow row, ICustomSceneObjectContainer container) : base(row)
        {
            CustomContainer = container;
        }

        /// <summary>
        /// Gets the custom container.
        /// </summary>
        /// <value>
        /// The custom container.
        /// </value>
        protected ICustomSceneObjectContainer CustomContainer { get; private set; }

        /// <summary>
        /// コンポーネントを取得する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="engine"> </param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        protected T FindComponent<T>(AdvEngine engine, string name) where T : class
        {
            // The container is searched first. The graphic manager is used only if the container
            // is null or has no match.
            if (this.CustomContainer != null)
            {
                var target = this.CustomContainer.FindObjectOfName<T>(name);
                if (target != null)
                {
                    return target;
                }
            }

            // The fallback search looks for an object or a layer by the same name.
            var t = engine.GraphicManager.FindObjectOrLayer(name);
            if (t == null)
            {
                return null;
            }

            // The search covers the found object and its children, so a component on a nested
            // child is still returned.
            return t.GetComponentInChildren<T>();
        }

        /// <summary>
        /// Gets the UnityEngine.GameObject.
        /// </summary>
        /// <param name="engine">The engine.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        protected UnityEngine.GameObject FindGameObject(AdvEngine engine, string name)
        {
            if (this.CustomContainer != null)
            {
                // The container gets the first chance here as well, matching the order used by
                // FindComponent.
                var target = this.CustomContainer.FindObjectOfName(name);
                if (target != null)
                {
                    return target;
                }
            }

            return engine.GraphicManager.FindObjectOrLayer(name);
        }
    }
}
