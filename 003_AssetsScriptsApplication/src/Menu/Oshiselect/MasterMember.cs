/*
 * An immutable record of one member from master data, made of id, display order and profile. Two
 * records are equal only when all three parts are equal by their own == operators. The hash
 * combines the three part hashes with XOR, so equal records always hash alike. ToString lists the
 * three parts in the form (Id: …, Order: …, Profile: …) using their own ToString.
 */
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.Menu.Profile;
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public struct MasterMember : IEquatable<MasterMember>
	{
		private readonly MemberId memberId;

		private readonly MemberOrder order;

		private readonly MemberProfile profile;

		public MasterMember(MemberId memberId, MemberOrder order, MemberProfile profile)
		{
			this.memberId = memberId;
			this.order = order;
			this.profile = profile;
		}

		public MemberId MemberId
		{
			get
			{
				return memberId;
			}
		}

		public MemberOrder Order
		{
			get
			{
				return order;
			}
		}

		public MemberProfile Profile
		{
			get
			{
				return profile;
			}
		}

		public bool Equals(MasterMember other)
		{
			return MemberId == other.MemberId && Order == other.Order && Profile == other.Profile;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
			{
				return false;
			}

			return obj is MasterMember && ((MasterMember)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			return MemberId.GetHashCode() ^ Order.GetHashCode() ^ Profile.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("(Id: {0}, Order: {1}, Profile: {2})", MemberId, Order, Profile);
		}

		public static bool operator ==(MasterMember left, MasterMember right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(MasterMember left, MasterMember right)
		{
			return !(left == right);
		}
	}
}
