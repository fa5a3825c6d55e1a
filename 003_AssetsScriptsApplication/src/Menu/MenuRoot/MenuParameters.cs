/*
 * Immutable pair of a root and a first MenuParts value, compared by value, so two instances built
 * from the same parts are equal and hash alike.
 */
using System;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public struct MenuParameters : IEquatable<MenuParameters>
	{
		private readonly MenuParts rootPart;
		private readonly MenuParts firstPart;

		public MenuParameters(MenuParts rootPart, MenuParts firstPart)
		{
			this.rootPart = rootPart;
			this.firstPart = firstPart;
		}

		public MenuParts RootPart
		{
			get { return rootPart; }
		}

		public MenuParts FirstPart
		{
			get { return firstPart; }
		}

		public bool Equals(MenuParameters other)
		{
			return RootPart == other.RootPart && FirstPart == other.FirstPart;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
			{
				return false;
			}

			// Any object that is not a MenuParameters is unequal; otherwise the unboxed copy
			// compares both parts.
			return obj is MenuParameters && ((MenuParameters)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			// XOR is symmetric, so (A, B) and (B, A) share a hash; Equals still tells them apart.
			return RootPart.GetHashCode() ^ FirstPart.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("(Root: {0}, First: {1})", RootPart, FirstPart);
		}

		public static bool operator==(MenuParameters left, MenuParameters right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Defined through == so both operators stay consistent with Equals.
		/// </summary>
		public static bool operator!=(MenuParameters left, MenuParameters right)
		{
			return !(left == right);
		}
	}
}
