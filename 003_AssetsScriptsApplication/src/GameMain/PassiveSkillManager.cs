using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Random;
using Dorvatro;
using Quanonia;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// Tracks the passive skills of each card and decides, on each query, which of them fire.
    /// InitializePassiveSkillList loads a card's skill list from the master data, except in Encore
    /// games. GetPassiveSkillsFromType walks every stored skill of one type and keeps those for
    /// which TryInvokePassiveSkill succeeds. That check tests the invoke condition against the
    /// current disc taps, the combo count or the stage start or clear flag. It then rolls the
    /// game's shared random generator against the skill's rate.
    /// </summary>
    public class PassiveSkillManager
    {
        /// <summary>
        /// Keyed by card, so one card can hold only a single list.
        /// </summary>
        private Dictionary<Dorvatro.Card, List<PassiveSkill>> passiveSkillDict =
            new Dictionary<Dorvatro.Card, List<PassiveSkill>>();

        public void InitializePassiveSkillList(Dorvatro.Card card)
        {
            if (GameMainManager.GetInstance().GameType == GameType.Encore) {
                return;
            }

            if (card != null)
            {
                List<PassiveSkill> skillList = MasterUtil.GetCardPassiveSkillList(card);
                // Dictionary.Add throws if the same card is added twice.
                passiveSkillDict.Add(card, skillList);
            }
        }

        /// <summary>
        /// TryInvokePassiveSkill rolls again on every call, so two calls with the same type can
        /// return different lists.
        /// </summary>
        public List<PassiveSkill> GetPassiveSkillsFromType(PassiveSkillType type, bool atStart = false, bool atClear = false)
        {
            List<PassiveSkill> result = new List<PassiveSkill>();
            foreach (List<PassiveSkill> skillList in passiveSkillDict.Values)
            {
                foreach (PassiveSkill skill in skillList)
                {
                    if (skill.type == (int)type &&
                        TryInvokePassiveSkill(skill, atStart, atClear) == true)
                    {
                        result.Add(skill);
                    }
                }
            }

            return result;
        }

        private void LogPassiveSkill(PassiveSkill skill)
        {
            Debug.Log(string.Format("パッシブスキル[{0}]が発動 [id={1}][{2}:rate={3} : val1={4} : val2={5}] : ratio={6}", skill.description, skill.id, ((PassiveSkillInvokeType)System.Enum.ToObject(typeof(PassiveSkillInvokeType), skill.invoke_type)).ToString(), skill.invoke_rate, skill.invoke_value1, skill.invoke_value2, skill.invoke_rate));
        }

        public bool TryInvokePassiveSkill(PassiveSkill skill, bool atStart, bool atClear)
        {
            // A skill with no invoke condition fires at once, without a random roll.
            if (skill.invoke_type == (int)PassiveSkillInvokeType.NONE)
            {
                return true;
            }

            DiscController discController = GameMainManager.GetInstance().DiscController;

            var invokeType = (PassiveSkillInvokeType)System.Enum.ToObject(typeof(PassiveSkillInvokeType), skill.invoke_type);
            switch (invokeType)
            {
                case PassiveSkillInvokeType.Poke:
                    if (discController.tapList.Count == 0)
                    {
                        return false;
                    }
                    break;
                case PassiveSkillInvokeType.PokeByColor:
                    // For PokeByColor, invoke_value1 is the colour code, and one tapped cell of
                    // that colour is enough.
                    if (discController.tapList.Any(arg => arg.colorType == CellController.ConvertColorTypeFromInt((int)skill.invoke_value1)) == false)
                    {
                        return false;
                    }
                    break;
                case PassiveSkillInvokeType.PokeByCount:
                    if (discController.tapList.Count < skill.invoke_value1)
                    {
                        return false;
                    }
                    break;
                case PassiveSkillInvokeType.PokeByCountAndColor:
                    // Here invoke_value2 is the colour and invoke_value1 the count: with value1 =
                    // 3, at least three tapped cells of that colour must be in tapList.
                    if (discController.tapList.Count(arg => arg.colorType == CellController.ConvertColorTypeFromInt((int)skill.invoke_value2)) < skill.invoke_value1)
                    {
                        return false;
                    }
                    break;
                case PassiveSkillInvokeType.Combo:
                    if (GameMainManager.GetInstance().DiscGridController.ComboCount < skill.invoke_value1)
                    {
                        return false;
                    }
                    break;
            }
            // StageStart and StageClear skills fall through the switch unchanged and are held back
            // only by these flags, so they fire only when the caller passes atStart or atClear.
            if (invokeType == PassiveSkillInvokeType.StageStart)
            {
                if (atStart == false)
                {
                    return false;
                }
            }

            if (invokeType == PassiveSkillInvokeType.StageClear)
            {
                if (atClear == false)
                {
                    return false;
                }
            }

            // The rate works as a percentage: with invoke_rate 30, the skill fires only when the
            // roll comes out below 30.
            if (Singleton<RandXorShift>.Instance.Game.Next(0, 100) < (int)skill.invoke_rate)
            {
                return true;
            }
            return false;
        }
    }
}
