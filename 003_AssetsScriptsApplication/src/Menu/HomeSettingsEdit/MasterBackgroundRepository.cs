/*
 * Loads the home backgrounds from MasterUtil once, at construction, into a read-only collection;
 * every lookup afterwards is a linear scan over it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class MasterBackgroundRepository : Assets.Scripts.Application.Menu.HomeSettingsEdit.IMasterBackgroundRepository
    {
        readonly ReadOnlyCollection<MasterBackground> collection;

        public MasterBackgroundRepository()
        {
            collection = new ReadOnlyCollection<MasterBackground>(
                MasterUtil.GetHomeBackgrounds().Select(x => 
                    new MasterBackground(new BackgroundId(x.id),
                        new ResourceId(x.resource_id),
                        new ResourceId(5300000000 + x.thumbnail_resource_id))).ToArray());
        }

        public bool Exists(BackgroundId id)
        {
            return collection.Any(x => x.BackgroundId == id);
        }

        public MasterBackground GetById(BackgroundId id)
        {
            // Scans twice, once in Exists and once in First. An unknown id throws
            // ArgumentException with the id in the message.
            if (!Exists(id))
            {
                throw new ArgumentException("Background `" + id + "` is not found.");
            }

            return collection.First(x => x.BackgroundId == id);
        }

        public System.Collections.Generic.IEnumerable<MasterBackground> GetAll()
        {
            // Returns the read-only wrapper itself, so callers cannot change the master list
            // through it.
            return collection;
        }
    }
}
