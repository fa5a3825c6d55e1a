/*
 * Carries a card skill's name, description and icon as one immutable value. Equality, hashing and
 * the operators read the texts through Name and Description, which turn null into empty, so a
 * skill with null texts equals one with empty texts.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// A card's active skill as the shop shows it. Empty stands for a card without a skill.
	/// </summary>
	public struct MasterSkill : IEquatable<MasterSkill>
	{
		/// <summary>
		/// The default value: both texts are null, so they read as empty, and the icon is
		/// SpriteName's default.
		/// </summary>
		public static readonly MasterSkill Empty = new MasterSkill();

		private readonly string name;
		private readonly string description;
		private readonly SpriteName iconSpriteName;

		public MasterSkill(string name, string description, SpriteName iconSpriteName)
		{
			this.name = name;
			this.description = description;
			this.iconSpriteName = iconSpriteName;
		}

		public string Name { get { return name ?? string.Empty; } }
		public string Description { get { return description ?? string.Empty; } }
		public SpriteName IconSpriteName { get { return iconSpriteName; } }

		public bool Equals(MasterSkill other)
		{
			return Name == other.Name && Description == other.Description && IconSpriteName == other.IconSpriteName;
		}
		public override bool Equals(object obj) { return obj is MasterSkill && ((MasterSkill)obj).Equals(this); }
		/// <summary>
		/// XORs the same three values that Equals compares, so equal skills always hash alike.
		/// </summary>
		public override int GetHashCode() { return Name.GetHashCode() ^ Description.GetHashCode() ^ IconSpriteName.GetHashCode(); }
		public override string ToString() { return string.Format("(Name: {0}, Icon: {1})", Name, IconSpriteName); }

		public static bool operator ==(MasterSkill left, MasterSkill right) { return left.Equals(right); }
		public static bool operator !=(MasterSkill left, MasterSkill right) { return !(left == right); }
	}
}
