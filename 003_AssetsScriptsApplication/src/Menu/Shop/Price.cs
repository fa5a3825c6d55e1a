/*
 * Holds a shop price as four amounts, one per currency, of which the constructor fills only the
 * currency it is given and sets the other three to their Zero values. Equality and hashing cover
 * all four fields. Two prices with the same number but different currencies are therefore unequal.
 * None is the struct's default value.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// What a shop item costs, in one currency; the other amounts stay zero. None costs nothing.
	/// </summary>
	public struct Price : IEquatable<Price>
	{
		public static readonly Price None = new Price();

		private readonly Diamond diamond;
		private readonly Leaf leaf;
		private readonly Kakera kakera;
		private readonly Money money;

		/// <summary>
		/// A currency matching none of the four cases leaves every amount at Zero, the same as a
		/// price of 0. For DirectMoney, a negative value throws in Money's constructor.
		/// </summary>
		public Price(Currencies currency, long value)
		{
			diamond = currency == Currencies.Diamond ? new Diamond(value) : Diamond.Zero;
			leaf = currency == Currencies.Leaf ? new Leaf(value) : Leaf.Zero;
			kakera = currency == Currencies.Kakera ? new Kakera(value) : Kakera.Zero;
			money = currency == Currencies.DirectMoney ? new Money(value) : Money.Zero;
		}

		public Diamond Diamond { get { return diamond; } }
		public Leaf Leaf { get { return leaf; } }
		public Kakera Kakera { get { return kakera; } }
		public Money Money { get { return money; } }

		public bool Equals(Price other)
		{
			return Diamond == other.Diamond && Leaf == other.Leaf && Kakera == other.Kakera && Money == other.Money;
		}
		public override bool Equals(object obj) { return obj is Price && ((Price)obj).Equals(this); }
		/// <summary>
		/// XORs the four amounts' hashes, matching the fields that Equals compares.
		/// </summary>
		public override int GetHashCode() { return Diamond.GetHashCode() ^ Leaf.GetHashCode() ^ Kakera.GetHashCode() ^ Money.GetHashCode(); }
		public override string ToString() { return string.Format("(Diamond: {0}, Leaf: {1}, Kakera: {2}, Money: {3})", Diamond, Leaf, Kakera, Money); }

		public static bool operator ==(Price left, Price right) { return left.Equals(right); }
		public static bool operator !=(Price left, Price right) { return !(left == right); }
	}
}
