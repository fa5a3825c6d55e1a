using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Shop;
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The items of the master data, built once. An item of an event that has ended is left out.
	/// </summary>
	public class MasterItemRepository : IMasterItemRepository
	{
		[NotNull]
		private readonly IDictionary<ItemId, MasterItem> dictionary;

		public MasterItemRepository([NotNull] IMasterEventRepository eventRepository)
		{
			var now = AppTimeUtil.Now;
			var endedEvents = new HashSet<EventId>(eventRepository.GetAll().Where(x => x.Term.End < now).Select(x => x.EventId));
			dictionary = MasterCacher.Instance.GetMaster<Quanonia.Item>()
				.Select(x => new MasterItem(
					new ItemId(x.id),
					(MasterUtil.ItemType)x.type,
					x.name,
					x.description,
					new ResourceId(x.resource_id),
					x.value,
					new Leaf(x.price),
					new EventId(x.feature_id)))
				.Where(x => !endedEvents.Contains(x.EventId))
				.ToDictionary(x => x.ItemId, x => x);
		}

		public IEnumerable<MasterItem> GetAll()
		{
			return dictionary.Values.AsEnumerable();
		}

		/// <summary>
		/// An unknown id throws KeyNotFoundException; Contains tells first.
		/// </summary>
		public MasterItem GetByItemId(ItemId itemId)
		{
			return dictionary[itemId];
		}

		public bool Contains(ItemId itemId)
		{
			return dictionary.ContainsKey(itemId);
		}
	}
}
