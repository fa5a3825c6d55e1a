/*
 * Turns a cell into a skill piece that holds an ActiveSkill and never matches a colour. One of the
 * three Initialize*Skill methods must run after Initialize: each stores the skill, sets the guest
 * and bonus flags and draws the SkillRender. The read-only properties convert the skill's raw
 * fields into enum values and ints. A poke removes the piece without an effect.
 */
using Quanonia;
using Dorvatro;
using System;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// スキルギミック.
    /// </summary>
    public class SkillCellBehaviour : CellBehaviour
    {
        /// <summary>
        /// Stays null until one of the Initialize*Skill methods runs, and every property below
        /// throws NullReferenceException until then.
        /// </summary>
        ActiveSkill skill = null;

        public ActiveSkill Skill { get { return skill; } }

        /// <summary>
        /// Enum.ToObject turns the stored number into a SkillAreaType member; a number with no
        /// matching member still converts, to an unnamed value.
        /// </summary>
        public SkillAreaType AreaType { get { return (SkillAreaType)Enum.ToObject(typeof(SkillAreaType), skill.area_type); } }

        public SkillEffectType EffectType { get { return (SkillEffectType)Enum.ToObject(typeof(SkillEffectType), skill.skill_type); } }

        public int AreaParam1 { get { return (int)skill.area_param1; } }

        public int AreaParam2 { get { return (int)skill.area_param2; } }

        public int AreaParam3 { get { return (int)skill.area_param3; } }

        public int EffectParam1 { get { return (int)skill.skill_param1; } }

        public int EffectParam2 { get { return (int)skill.skill_param2; } }

        public int EffectParam3 { get { return (int)skill.skill_param3; } }

        /// <summary>
        /// ゲストスキルだったらtrue,自分のスキルだったらfalse.
        /// </summary>
        public bool IsGuestSkill { get; private set; }

        /// <summary>
        /// ボーナスドンで出てきたスキルかどうか.
        /// trueだったらスキルエフェクト内でターンを使わずに進む処理をする.
        /// </summary>
        public bool IsBonusSkill { get; private set; }

        /// <summary>
        /// 自分のスキルだったら自分のカード.
        /// ゲストスキルだったらそのゲストのカード.
        /// </summary>
        public Dorvatro.Card UserCard { get; private set; }

        public override void Initialize(CellController cellController)
        {
            // Draws nothing here; UpdateRender is called only from the skill setup methods, after
            // skill is assigned.
            base.Initialize(cellController);
        }

        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Skill, 0);
            (cellController.CurrentRender as SkillRender).InitializeRender(this);
        }

        public void PopAnimation()
        {
            // Animates the cell back to unit scale in 0.1 s, with the OutBack ease overshooting
            // slightly before it settles.
            cellController.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
        }

        public override void RemoveCell()
        {
            RemoveCellWithNoEffect();
        }

		public override void Poke()
		{
            // Unlike the other gimmicks, a direct poke removes the piece at once, without an
            // effect.
            RemoveCell();
		}

		/// <summary>
		/// 自分のスキルを初期化する時に使う.
		/// </summary>
		/// <param name="skill"></param>
		public void InitializeSkill(ActiveSkill skill, Dorvatro.Card card)
        {
            this.skill = skill;

            IsGuestSkill = false;
            IsBonusSkill = false;

            UserCard = card;

            UpdateRender();
        }

        /// <summary>
        /// ゲストのスキルを初期化する時に使う.
        /// </summary>
        /// <param name="skill"></param>
        public void InitializeGuestSkill(ActiveSkill skill)
        {
            // UserCard is not assigned on this path, so it keeps whatever this behaviour already
            // held.
            this.skill = skill;

            IsGuestSkill = true;
            IsBonusSkill = false;

            UpdateRender();
        }

        /// <summary>
        /// ボーナスドンで作られたスキル(フロア５で０コンボすると使用される)で作られたギミック初期化する時に使う.
        /// </summary>
        /// <param name="skill"></param>
        public void InitializeBonusSkill(ActiveSkill skill)
        {
            // The flags are assigned after UpdateRender here, whereas the other two paths set them
            // first; UserCard is left unchanged.
            this.skill = skill;
            UpdateRender();
            IsBonusSkill = true;
            IsGuestSkill = false;
        }

		public override bool IsSameColor(ColorType color)
		{
			return false;
		}
	}
}
