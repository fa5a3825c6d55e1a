/*
 * Defines an abstract base for a named set of values that can be enumerated, cloned, and read or
 * written by position or by type. Subclasses supply the storage and all access logic, while the
 * base keeps only the name and a copy helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Application
{
    public abstract class SequenceArg : IEnumerable<object>, ICloneable
    {
        public string SequenceName { get; private set; }

        protected SequenceArg(string sequenceName)
        {
            SequenceName = sequenceName;
        }

        /// <summary>
        /// Copies only the name, so a subclass must copy its own values.
        /// </summary>
        protected SequenceArg(SequenceArg src)
        {
            SequenceName = src.SequenceName;
        }

        public abstract IEnumerator<object> GetEnumerator();
		public abstract object Clone();
        public abstract T Get<T>(int index);
        public abstract void Set<T>(int index, T value);
        public abstract T Get<T>(T valueIfNotFound = default(T));
        public abstract void Set<T>( T value );
        public abstract void Clear();
        public abstract Type GetType(int index);
        public abstract bool Contains<T>();
        public abstract int IndexOf<T>();

        protected static T Copy<T>(T src)
        {
            // If not ICloneable, just return source.
            if (src is ICloneable)
            {
                // The cast back to T throws InvalidCastException if Clone returns an object of
                // another type.
                return (T)((object)src as ICloneable).Clone();
            }
            return src;
        }

        /// <summary>
        /// Forwards to the subclass's generic enumerator so that non-generic callers see the same
        /// sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
