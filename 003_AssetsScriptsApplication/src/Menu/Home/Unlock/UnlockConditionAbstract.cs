/*
 * Unlock conditions share a local save flag that records whether their unlock dialog has been
 * shown. The flag key is built from each condition's check string. Subclasses supply only
 * IsUnlock: reaching a master level, holding an item, or clearing the beginner challenge.
 */
namespace Assets.Scripts.Application.Menu.Home.Unlock
{
    using Assets.Scripts.Application.DesignPattern;
    using I2.Loc;
    using UnityEngine;

    /// <summary>
    /// 解放条件の抽象クラス。
    /// 表示してるか判定はここで実装
    /// 各条件の実装は抽象メソッドやフィールドで補完するイメージ
    /// </summary>
    public abstract class UnlockConditionAbstract : IUnlockCondition
    {
        // ロカールデータの判定用文字列 派生先で指定
        protected string localDataCheckStr;
        // 開放コンテンツの名前 本文生成の際に使用
        protected string contentsNameTerm;

        /// <summary>
        /// For example, a check string of "abc" gives the key "Home_Unlock_Check_abc". Conditions
        /// with the same check string share one flag.
        /// </summary>
        private const string PrefixFormat = "Home_Unlock_Check_{0}";

        public abstract bool IsUnlock();

        public bool IsDisplay()
        {
            // Only the key's presence counts; the stored value "1" is never read back.
            return LocalSaveData.Instance.IsExistSaveData(MakeUnlockCheckKey());
        }

        public void SetDisplay()
        {
            LocalSaveData.Instance.SetSaveData(MakeUnlockCheckKey(), "1");
        }

        public string GetName()
        {
            string name = string.Empty;
            // Returns an empty string and logs an error when the term has no translation, so the
            // dialog shows a blank detail rather than failing.
            bool isGet = LocalizationManager.TryGetTermTranslation(contentsNameTerm, out name);

            if (isGet == false)
            {
                Debug.LogErrorFormat("{0} is not exists in localization", contentsNameTerm);
                name = string.Empty;
            }
            return name;
        }

        public void DeleteCheck()
        {
            // Removing the flag lets ShowUnlockDialog announce this condition again once it is
            // unlocked.
            LocalSaveData.Instance.DeleteSaveData(MakeUnlockCheckKey());
        }

        private string MakeUnlockCheckKey()
        {
            return string.Format(PrefixFormat, this.localDataCheckStr);
        }
    }

    public class UnlockConditionLevel : UnlockConditionAbstract
    {
        public UnlockConditionLevel(string checkStr, string name)
        {
            this.localDataCheckStr = checkStr;
            this.contentsNameTerm = name;
        }

        public override bool IsUnlock()
        {
            // The check string serves both as the save-flag suffix and as the key MasterUtil uses
            // to decide whether the user's level unlocks the content.
            return MasterUtil.IsUnlockLevel(this.localDataCheckStr, Assets.Scripts.Application.Service.UserService.User.level);
        }

    }

    /// <summary>
    /// Unlocked once the user holds the item whose id the constant named by the check string gives.
    /// </summary>
    public class UnlockConditionItem : UnlockConditionAbstract
    {
        public UnlockConditionItem(string checkStr, string name)
        {
            this.localDataCheckStr = checkStr;
            this.contentsNameTerm = name;
        }

        public override bool IsUnlock()
        {
            // A missing constant gives item id 0. The condition is unlocked only when an item
            // record exists with a quantity above zero.
            var item = Assets.Scripts.Application.Service.UserService.GetItem(MasterUtil.GetConstantValue(this.localDataCheckStr, 0L));
            return item != null && item.quantity > 0;
        }
    }

    /// <summary>
    /// Unlocked once the beginner challenge is cleared. Without a check string the name keys the
    /// saved flag, so each of these conditions keeps its own.
    /// </summary>
    public class UnlockConditionBeginner : UnlockConditionAbstract
    {
        public UnlockConditionBeginner(string name)
        {
            this.localDataCheckStr = name;
            this.contentsNameTerm = name;
        }

        public override bool IsUnlock()
        {
            // Every beginner condition uses the same check, so all of them unlock together and
            // their dialogs follow one another.
            return Assets.Scripts.Application.Service.UserService.IsClearBeginnerChallenge();
        }
    }
}
