using Assets.Scripts.Application.Adventure.ResourceFile;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 指定したグループのビューモードの有効化・無効化を行うコマンド
    /// </summary>
    public class EnableCustomObject : FindComponentCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnableCustomObject" /> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="containter">The containter.</param>
        public EnableCustomObject(StringGridRow row, ICustomSceneObjectContainer containter) : base(row, containter)
        {
            TargetName = this.ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            // When Arg2 is omitted the object is activated.
            IsEnable = this.ParseCellOptional(AdvColumnName.Arg2, true);
        }

        /// <summary>
        /// ターゲットグループの名前
        /// </summary>
        private string TargetName { get; set; }

        /// <summary>
        /// 有効化
        /// </summary>
        private bool IsEnable { get; set; }

        /// <summary>
        /// コマンドの実行
        /// </summary>
        /// <param name="engine">エンジン</param>
        public override void DoCommand(AdvEngine engine)
        {
            var target = FindGameObject(engine, TargetName);
            if (target == null)
            {
                // A name that cannot be found is ignored without any log.
                return;
            }

            // SetActive also enables or disables every child object under the target.
            target.SetActive(IsEnable);
        }

        /// <summary>
        /// 待機が必要ならtrue
        /// </summary>
        /// <param name="engine">エンジン</param>
        /// <returns> </returns>
        public override bool Wait(AdvEngine engine)
        {
            // 待機不要
            return false;
        }
    }
}
