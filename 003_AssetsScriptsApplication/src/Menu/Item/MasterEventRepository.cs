/*
 * Builds every event in the constructor from the master feature list, parsing each entry's start
 * and end dates into a range, and then serves the events from a dictionary keyed by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.Item
{
    public class MasterEventRepository : IMasterEventRepository
    {
        [NotNull]
        private readonly IDictionary<EventId, MasterEvent> dictionary;

        public MasterEventRepository()
        {
            var dateTimeParser = new Quests.DateTimeParser();

            // ToDictionary throws ArgumentException if two feature entries share an id, so
            // construction fails.
            dictionary = MasterUtil.GetFeatureList().Select(x => new MasterEvent(
                new EventId(x.id),
                new Shop.Range<DateTime>(dateTimeParser.Parse(x.start_date), dateTimeParser.Parse(x.end_date))))
                .ToDictionary(x => x.EventId, x => x);
        }

        public IEnumerable<MasterEvent> GetAll()
        {
            // Order follows the dictionary, which does not guarantee the feature list's order.
            return dictionary.Values.AsEnumerable();
        }

        public MasterEvent GetById(EventId eventId)
        {
            // An unknown id throws KeyNotFoundException from the indexer.
            return dictionary[eventId];
        }
    }
}
