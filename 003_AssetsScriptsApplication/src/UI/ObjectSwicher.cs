/*
 * Keeps a list of id-keyed pairs of GameObjects, one shown while the entry is on and one shown
 * while it is off, and flips both objects of a pair together through Change. In Single mode,
 * turning an entry on first turns off the entry recorded by the previous matching Change call;
 * Multi mode leaves other entries alone. IsActive reads the on-object's own active flag rather
 * than any stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    public class ObjectSwicher
    {
        /// <summary>
        /// Defaults to Single, the first enum value, until SetMode is called.
        /// </summary>
        private Mode mode;

        private List<Switch> list = new List<Switch>();

        /// <summary>
        /// -1 means no Change call has matched a registered id yet; any matching Change, on or off,
        /// overwrites it, so it holds the last changed id rather than strictly the one that is on.
        /// </summary>
        private int currentActiveID = -1;

        /// <summary>
        /// One registered pair: active is shown when the id is on and nonActive when it is off;
        /// either may be null and is then skipped.
        /// </summary>
        private class Switch
        {
            public int id;

            public GameObject active;

            public GameObject nonActive;

            public Switch(int _id, GameObject _active, GameObject _nonActive)
            {
                this.id = _id;
                this.active = _active;
                this.nonActive = _nonActive;
            }
        }

        public enum Mode
        {
            Single,
            Multi
        }

        public ObjectSwicher()
        {
        }

        public void Register(int id, GameObject active, GameObject nonActive)
        {
            // Ids are not checked for duplicates, and lookups use FirstOrDefault, so only the
            // first entry with a given id is ever switched.
            this.list.Add(new ObjectSwicher.Switch(id, active, nonActive));
        }

        public ObjectSwicher.Mode GetMode()
        {
            return this.mode;
        }

        public void SetMode(ObjectSwicher.Mode _mode)
        {
            this.mode = _mode;
        }

        public void Change(int id, bool isActive)
        {
            // Only a turn-on in Single mode touches another entry. Example: Change(1, true) then
            // Change(2, true) hides entry 1's active object and shows its nonActive one before
            // showing entry 2.
            if (this.mode == ObjectSwicher.Mode.Single && isActive)
            {
                ObjectSwicher.Switch current = this.list.FirstOrDefault((ObjectSwicher.Switch d) => d.id == this.currentActiveID);
                if (current != null)
                {
                    if (current.active != null)
                    {
                        current.active.SetActive(false);
                    }
                    if (current.nonActive != null)
                    {
                        current.nonActive.SetActive(true);
                    }
                }
            }
            ObjectSwicher.Switch target = this.list.FirstOrDefault((ObjectSwicher.Switch d) => d.id == id);
            if (target != null)
            {
                if (target.active != null)
                {
                    target.active.SetActive(isActive);
                }
                if (target.nonActive != null)
                {
                    target.nonActive.SetActive(!isActive);
                }
                // An unregistered id leaves currentActiveID unchanged.
                this.currentActiveID = id;
            }
        }

        public bool IsActive(int id)
        {
            bool result = false;
            ObjectSwicher.Switch target = this.list.FirstOrDefault((ObjectSwicher.Switch d) => d.id == id);
            // False for unregistered ids or a null active object; activeSelf ignores whether the
            // object's parents are active.
            if (target != null && target.active != null && target.active.activeSelf)
            {
                result = true;
            }
            return result;
        }
    }
}
