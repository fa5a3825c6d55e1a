/*
 * Loads the member list master once, at construction, into a read-only array of MasterMember.
 * Lookup by id and listing both read from that fixed snapshot.
 */
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Profile;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class MasterMemberRepository
	{
		private readonly ReadOnlyCollection<MasterMember> collection;

		public MasterMemberRepository()
		{
			// DateTime.Parse throws on a birthday it cannot parse, and then the repository is not
			// created.
			collection = new ReadOnlyCollection<MasterMember>(
				MasterUtil.GetMemberListMaster()
					.Select(x => new MasterMember(
						new MemberId(x.id),
						new MemberOrder(x.order),
						new MemberProfile(
							new Fullname(x.firstname, x.lastname),
							DateTime.Parse(x.birthday),
							new Birthplace(x.birthplace),
							new Constellation(x.constellation))))
					.ToArray());
		}

		public MasterMember GetById(MemberId id)
		{
			// First throws InvalidOperationException when no member has the id. If ids repeat, the
			// earliest entry in master order is returned.
			return collection.First(x => x.MemberId == id);
		}

		public IEnumerable<MasterMember> GetAll()
		{
			return collection.AsEnumerable();
		}
	}
}
