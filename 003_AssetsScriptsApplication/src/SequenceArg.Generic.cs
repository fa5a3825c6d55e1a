/*
 * Fixed-size, strongly typed argument bundles with one to six slots, each overriding the same
 * untyped accessors inherited from SequenceArg. A caller builds one with a sequence name and fills
 * Arg1..ArgN directly or through Set. Values are read back either by position with Get<T>(index),
 * which throws on a type mismatch, or by type with Get<T>(fallback), which returns the first slot
 * whose declared type equals T. Every type test is exact typeof equality, so a base class or
 * interface of a slot type never matches. Clone goes through the copy constructor, which passes
 * each slot through Copy.
 */
namespace Assets.Scripts.Application
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One-slot variant whose only position is index 0 (Arg1). Its index-taking accessors match on
    /// type alone, and the index appears only in exception text.
    /// </summary>
    public class SequenceArg<T1> : SequenceArg
    {
        /// <summary>
        /// The slot starts at default(T1), for example null for a reference type or 0 for int.
        /// </summary>
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
        }

        /// <summary>
        /// Used by Clone. src goes to the base constructor first, then Arg1 goes through Copy, so
        /// how deep the copy is depends on Copy rather than on this class.
        /// </summary>
        public SequenceArg(SequenceArg<T1> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
        }

        /// <summary>
        /// Typed access with no checks. Get and Set by index 0 or by type read and write this same
        /// property.
        /// </summary>
        public T1 Arg1 { get; set; }

        /// <summary>
        /// Yields the slot as object, so value types are boxed. The position in the enumeration
        /// matches the index used by Get and Set.
        /// </summary>
        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
        }

        /// <summary>
        /// Builds the duplicate through the copy constructor. The result is typed Object, so
        /// callers must cast it back to SequenceArg&lt;T1&gt;.
        /// </summary>
        public override Object Clone()
        {
            return new SequenceArg<T1>(this);
        }

        /// <summary>
        /// Matches exact types only. For SequenceArg&lt;string&gt;, Get&lt;string&gt;(0) returns
        /// Arg1, while Get&lt;object&gt;(0) throws even though string converts to object. The cast
        /// through object is required because the compiler cannot convert T1 to T directly. At run
        /// time it cannot fail, since the two types were just found equal.
        /// </summary>
        public override T Get<T>(int index)
        {
            if (typeof(T1) == typeof(T))
            {
                return (T) (object) Arg1;
            }
            throw new SequenceArgException(typeof(T), index, typeof(T1));
        }

        /// <summary>
        /// Uses the same exact-type check as Get. On a mismatch it throws before assigning, so Arg1
        /// keeps its old value.
        /// </summary>
        public override void Set<T>(int index, T value)
        {
            if (typeof(T1) == typeof(T))
            {
                Arg1 = (T1) (object) value;
                return;
            }
            throw new SequenceArgException(typeof(T), index, typeof(T1));
        }

        /// <summary>
        /// Type lookup that never throws: a miss returns valueIfNotFound, so Get&lt;float&gt;(-1f)
        /// on SequenceArg&lt;int&gt; yields -1f. When T is int, a call written Get&lt;int&gt;(3)
        /// binds to the index overload instead, because C# prefers a parameter declared int over
        /// one declared T.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// Unlike the lookup above, writing a type other than T1 throws. The exception names both
        /// the requested type and the slot type.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T), typeof(T1));
            }
        }

        /// <summary>
        /// Resets the slot to default(T1): null for references, 0 or false for simple value types.
        /// </summary>
        public override void Clear()
        {
            Arg1 = default(T1);
        }

        /// <summary>
        /// The one slot's type is returned whatever index is passed.
        /// </summary>
        public override Type GetType(int index)
        {
            return typeof(T1);
        }

        /// <summary>
        /// Exact comparison, so an interface or base class of T1 reports false.
        /// </summary>
        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return type == typeof(T1);
        }

        /// <summary>
        /// Gives 0 or -1. The 0 is the index at which Get&lt;T&gt;(index) succeeds for that same T.
        /// </summary>
        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            return -1;
        }
    }

    /// <summary>
    /// Two slots at index 0 (Arg1) and 1 (Arg2). When T1 and T2 are the same type, the type-based
    /// members always resolve to the first slot. On SequenceArg&lt;int, int&gt;, Set&lt;int&gt;(5)
    /// writes Arg1 only, Get&lt;int&gt;() reads Arg1 and IndexOf&lt;int&gt;() returns 0; Arg2 is
    /// reached only through the index overloads or the property.
    /// </summary>
    public class SequenceArg<T1, T2> : SequenceArg
    {
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
        }

        /// <summary>
        /// Both slots pass through Copy in declaration order, after the base constructor has run.
        /// </summary>
        public SequenceArg(SequenceArg<T1, T2> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
            Arg2 = Copy(src.Arg2);
        }

        public T1 Arg1 { get; set; }

        public T2 Arg2 { get; set; }

        /// <summary>
        /// Yields Arg1 then Arg2, so a foreach sees exactly two items in index order.
        /// </summary>
        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
            yield return Arg2;
        }

        public override Object Clone()
        {
            return new SequenceArg<T1, T2>(this);
        }

        /// <summary>
        /// The index is checked first, then the type. Index 2 throws the form carrying only type
        /// and index, while index 1 with the wrong T throws the form naming T2 as the actual type.
        /// </summary>
        public override T Get<T>(int index)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        return (T) (object) Arg1;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        return (T) (object) Arg2;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }

        /// <summary>
        /// Uses the same two-step check as Get. Every throw happens before any assignment, so a
        /// failed call changes no slot.
        /// </summary>
        public override void Set<T>(int index, T value)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        Arg1 = (T1) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        Arg2 = (T2) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }

        /// <summary>
        /// Tests Arg1 before Arg2, so the first match wins and only a total miss returns the
        /// fallback.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            if (typeof(T) == typeof(T2))
            {
                return (T) (object) Arg2;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// The failure message here carries only the requested type, unlike the one-slot class,
        /// which also names the slot type.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else if (typeof(T) == typeof(T2))
            {
                Arg2 = (T2) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T));
            }
        }

        public override void Clear()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
        }

        /// <summary>
        /// Needs no type argument, so a caller can inspect a position before choosing T for
        /// Get&lt;T&gt;(index). An index outside 0..1 throws the index-only form.
        /// </summary>
        public override Type GetType(int index)
        {
            switch (index)
            {
                case 0:
                    return typeof(T1);
                case 1:
                    return typeof(T2);
                default:
                    throw new SequenceArgException(index);
            }
        }

        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return (type == typeof(T1)) || (type == typeof(T2));
        }

        /// <summary>
        /// Returns the first matching position, which agrees with Get&lt;T&gt;(fallback) choosing
        /// the first slot of that type.
        /// </summary>
        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            if (type == typeof(T2))
            {
                return 1;
            }
            return -1;
        }
    }

    /// <summary>
    /// Three slots at indices 0 to 2. It follows the two-slot class, except that unmatched indices
    /// fall out of the switch to a throw after it instead of a default label, which behaves the
    /// same.
    /// </summary>
    public class SequenceArg<T1, T2, T3> : SequenceArg
    {
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
        }

        /// <summary>
        /// Each of the three slots passes through Copy after the base constructor runs.
        /// </summary>
        public SequenceArg(SequenceArg<T1, T2, T3> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
            Arg2 = Copy(src.Arg2);
            Arg3 = Copy(src.Arg3);
        }

        public T1 Arg1 { get; set; }

        public T2 Arg2 { get; set; }

        public T3 Arg3 { get; set; }

        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
            yield return Arg2;
            yield return Arg3;
        }

        public override Object Clone()
        {
            return new SequenceArg<T1, T2, T3>(this);
        }

        /// <summary>
        /// Example: on SequenceArg&lt;int, string, int&gt;, Get&lt;int&gt;(2) returns Arg3 and
        /// Get&lt;string&gt;(2) throws, naming Int32 as the actual type.
        /// </summary>
        public override T Get<T>(int index)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        return (T) (object) Arg1;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        return (T) (object) Arg2;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        return (T) (object) Arg3;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
            }
            // Reached for any index outside 0..2, for example -1 or 3.
            throw new SequenceArgException(typeof(T), index);
        }

        public override void Set<T>(int index, T value)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        Arg1 = (T1) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        Arg2 = (T2) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        Arg3 = (T3) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
            }
            // Reached for an index outside 0..2, before any slot is written.
            throw new SequenceArgException(typeof(T), index);
        }


        /// <summary>
        /// First match wins. On SequenceArg&lt;int, string, int&gt;, Get&lt;int&gt;() returns Arg1
        /// even when Arg3 was the slot set most recently.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            if (typeof(T) == typeof(T2))
            {
                return (T) (object) Arg2;
            }
            if (typeof(T) == typeof(T3))
            {
                return (T) (object) Arg3;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// Writes only the first slot whose type equals T; a later slot of the same type is never
        /// touched.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else if (typeof(T) == typeof(T2))
            {
                Arg2 = (T2) (object) value;
            }
            else if (typeof(T) == typeof(T3))
            {
                Arg3 = (T3) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T));
            }
        }

        public override void Clear()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
        }

        public override Type GetType(int index)
        {
            switch (index)
            {
                case 0:
                    return typeof(T1);
                case 1:
                    return typeof(T2);
                case 2:
                    return typeof(T3);
            }
            // Out-of-range positions get the index-only exception form.
            throw new SequenceArgException(index);
        }

        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return (type == typeof(T1)) || (type == typeof(T2)) || (type == typeof(T3));
        }

        /// <summary>
        /// Yields 0, 1 or 2 for the first slot of exactly type T, and -1 when none matches.
        /// </summary>
        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            if (type == typeof(T2))
            {
                return 1;
            }
            if (type == typeof(T3))
            {
                return 2;
            }
            return -1;
        }
    }

    /// <summary>
    /// Four slots at indices 0 to 3, with the same contract as the smaller variants.
    /// </summary>
    public class SequenceArg<T1, T2, T3, T4> : SequenceArg
    {
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
        }

        /// <summary>
        /// All four slots pass through Copy, so Clone depends on Copy for each of them.
        /// </summary>
        public SequenceArg(SequenceArg<T1, T2, T3, T4> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
            Arg2 = Copy(src.Arg2);
            Arg3 = Copy(src.Arg3);
            Arg4 = Copy(src.Arg4);
        }

        public T1 Arg1 { get; set; }

        public T2 Arg2 { get; set; }

        public T3 Arg3 { get; set; }
        
        public T4 Arg4 { get; set; }
		
        /// <summary>
        /// Yields four objects in index order, boxing value types.
        /// </summary>
        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
            yield return Arg2;
            yield return Arg3;
            yield return Arg4;
        }

        public override Object Clone()
        {
            return new SequenceArg<T1, T2, T3, T4>(this);
        }

        /// <summary>
        /// On SequenceArg&lt;int, string, float, bool&gt;, Get&lt;float&gt;(2) returns Arg3.
        /// Get&lt;int&gt;(2) throws with the message "Actual type: &lt;Single&gt; != Request type:
        /// &lt;Int32&gt;", and Get&lt;float&gt;(4) throws the form carrying only type and index.
        /// </summary>
        public override T Get<T>(int index)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        return (T) (object) Arg1;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        return (T) (object) Arg2;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        return (T) (object) Arg3;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        return (T) (object) Arg4;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }

        /// <summary>
        /// The type check comes after choosing the slot, so Set&lt;bool&gt;(3, true) succeeds on
        /// the example above while Set&lt;bool&gt;(2, true) throws.
        /// </summary>
        public override void Set<T>(int index, T value)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        Arg1 = (T1) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        Arg2 = (T2) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        Arg3 = (T3) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        Arg4 = (T4) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }
        
        /// <summary>
        /// Checks the slots from Arg1 to Arg4 and stops at the first exact match.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            if (typeof(T) == typeof(T2))
            {
                return (T) (object) Arg2;
            }
            if (typeof(T) == typeof(T3))
            {
                return (T) (object) Arg3;
            }
            if (typeof(T) == typeof(T4))
            {
                return (T) (object) Arg4;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// When T is inferred from the argument, its compile-time type decides the slot. A value
        /// held in a variable of a derived type does not match a slot declared as its base type,
        /// and the call throws.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else if (typeof(T) == typeof(T2))
            {
                Arg2 = (T2) (object) value;
            }
            else if (typeof(T) == typeof(T3))
            {
                Arg3 = (T3) (object) value;
            }
            else if (typeof(T) == typeof(T4))
            {
                Arg4 = (T4) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T));
            }
        }

        public override void Clear()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
        }

        /// <summary>
        /// Returns the declared slot type, not the runtime type of the stored value, so it works
        /// even when the slot is null.
        /// </summary>
        public override Type GetType(int index)
        {
            switch (index)
            {
                case 0:
                    return typeof(T1);
                case 1:
                    return typeof(T2);
                case 2:
                    return typeof(T3);
                case 3:
                    return typeof(T4);
                default:
                    throw new SequenceArgException(index);
            }
        }

        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return (type == typeof(T1)) || (type == typeof(T2)) || (type == typeof(T3)) || (type == typeof(T4));
        }

        /// <summary>
        /// Maps exact type to the first matching position 0 to 3, and -1 on a miss.
        /// </summary>
        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            if (type == typeof(T2))
            {
                return 1;
            }
            if (type == typeof(T3))
            {
                return 2;
            }
            if (type == typeof(T4))
            {
                return 3;
            }
            return -1;
        }
    }

    /// <summary>
    /// Five slots at indices 0 to 4, with the same contract as the smaller variants.
    /// </summary>
    public class SequenceArg<T1, T2, T3, T4, T5> : SequenceArg
    {
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
            Arg5 = default(T5);
        }

        /// <summary>
        /// Each of the five slots passes through Copy, in order, after the base constructor.
        /// </summary>
        public SequenceArg(SequenceArg<T1, T2, T3, T4, T5> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
            Arg2 = Copy(src.Arg2);
            Arg3 = Copy(src.Arg3);
            Arg4 = Copy(src.Arg4);
            Arg5 = Copy(src.Arg5);
        }

        public T1 Arg1 { get; set; }

        public T2 Arg2 { get; set; }

        public T3 Arg3 { get; set; }
        
        public T4 Arg4 { get; set; }

        public T5 Arg5 { get; set; }

        /// <summary>
        /// Yields the five slots as objects in index order.
        /// </summary>
        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
            yield return Arg2;
            yield return Arg3;
            yield return Arg4;
            yield return Arg5;
        }

        public override Object Clone()
        {
            return new SequenceArg<T1, T2, T3, T4, T5>(this);
        }

        /// <summary>
        /// Index 4 maps to Arg5. Any larger or negative index throws the form carrying only type
        /// and index, whatever T is.
        /// </summary>
        public override T Get<T>(int index)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        return (T) (object) Arg1;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        return (T) (object) Arg2;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        return (T) (object) Arg3;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        return (T) (object) Arg4;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                case 4:
                    if (typeof(T5) == typeof(T))
                    {
                        return (T)(object)Arg5;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T5));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }

        /// <summary>
        /// Writes are checked exactly like reads, and no slot changes when a call throws.
        /// </summary>
        public override void Set<T>(int index, T value)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        Arg1 = (T1) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        Arg2 = (T2) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        Arg3 = (T3) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        Arg4 = (T4) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                case 4:
                    if (typeof(T5) == typeof(T))
                    {
                        Arg5 = (T5)(object)value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T5));
                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }
        
        /// <summary>
        /// Tests the slots from Arg1 to Arg5 in order; a type used twice always resolves to its
        /// earlier slot.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            if (typeof(T) == typeof(T2))
            {
                return (T) (object) Arg2;
            }
            if (typeof(T) == typeof(T3))
            {
                return (T) (object) Arg3;
            }
            if (typeof(T) == typeof(T4))
            {
                return (T) (object) Arg4;
            }
            if (typeof(T) == typeof(T5))
            {
                return (T)(object)Arg5;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// Only an exact type match is written; for example, Set&lt;ArgumentException&gt;(e) into a
        /// slot of type Exception throws.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else if (typeof(T) == typeof(T2))
            {
                Arg2 = (T2) (object) value;
            }
            else if (typeof(T) == typeof(T3))
            {
                Arg3 = (T3) (object) value;
            }
            else if (typeof(T) == typeof(T4))
            {
                Arg4 = (T4) (object) value;
            }
            else if (typeof(T) == typeof(T5))
            {
                Arg5 = (T5) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T));
            }
        }

        /// <summary>
        /// Resets all five slots to their type defaults in one pass.
        /// </summary>
        public override void Clear()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
            Arg5 = default(T5);
        }

        /// <summary>
        /// Returns the declared type for positions 0 to 4, and throws the index-only form
        /// otherwise.
        /// </summary>
        public override Type GetType(int index)
        {
            switch (index)
            {
                case 0:
                    return typeof(T1);
                case 1:
                    return typeof(T2);
                case 2:
                    return typeof(T3);
                case 3:
                    return typeof(T4);
                case 4:
                    return typeof(T5);
                default:
                    throw new SequenceArgException(index);
            }
        }

        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return (type == typeof(T1)) || (type == typeof(T2)) || (type == typeof(T3)) || (type == typeof(T4)) || (type == typeof(T5));
        }

        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            if (type == typeof(T2))
            {
                return 1;
            }
            if (type == typeof(T3))
            {
                return 2;
            }
            if (type == typeof(T4))
            {
                return 3;
            }
            if (type == typeof(T5))
            {
                return 4;
            }
            return -1;
        }
    }
    
    
    
    /// <summary>
    /// Six slots at indices 0 to 5, the largest variant here, with the same contract as the smaller
    /// ones.
    /// </summary>
    public class SequenceArg<T1, T2, T3, T4, T5, T6> : SequenceArg
    {
        public SequenceArg(String sequenceName) : base(sequenceName)
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
            Arg5 = default(T5);
            Arg6 = default(T6);
        }

        /// <summary>
        /// Each of the six slots passes through Copy after the base constructor.
        /// </summary>
        public SequenceArg(SequenceArg<T1, T2, T3, T4, T5, T6> src) : base(src)
        {
            Arg1 = Copy(src.Arg1);
            Arg2 = Copy(src.Arg2);
            Arg3 = Copy(src.Arg3);
            Arg4 = Copy(src.Arg4);
            Arg5 = Copy(src.Arg5);
            Arg6 = Copy(src.Arg6);
        }

        public T1 Arg1 { get; set; }

        public T2 Arg2 { get; set; }

        public T3 Arg3 { get; set; }
        
        public T4 Arg4 { get; set; }

        public T5 Arg5 { get; set; }
        public T6 Arg6 { get; set; }

        /// <summary>
        /// Yields six objects in index order, matching positions 0 to 5.
        /// </summary>
        public override IEnumerator<Object> GetEnumerator()
        {
            yield return Arg1;
            yield return Arg2;
            yield return Arg3;
            yield return Arg4;
            yield return Arg5;
            yield return Arg6;
        }

        public override Object Clone()
        {
            return new SequenceArg<T1, T2, T3, T4, T5, T6>(this);
        }

        /// <summary>
        /// Arg6 sits at index 5. Every other case follows the same index-then-type check as the
        /// smaller variants.
        /// </summary>
        public override T Get<T>(int index)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        return (T) (object) Arg1;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        return (T) (object) Arg2;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        return (T) (object) Arg3;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        return (T) (object) Arg4;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                case 4:
                    if (typeof(T5) == typeof(T))
                    {
                        return (T)(object)Arg5;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T5));
                case 5:
                    if (typeof(T6) == typeof(T))
                    {
                        return (T) (object) Arg6;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T6));

                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }

        /// <summary>
        /// Arg6 is written only when T equals T6 exactly; otherwise the call throws, naming T6.
        /// </summary>
        public override void Set<T>(int index, T value)
        {
            switch (index)
            {
                case 0:
                    if (typeof(T1) == typeof(T))
                    {
                        Arg1 = (T1) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T1));
                case 1:
                    if (typeof(T2) == typeof(T))
                    {
                        Arg2 = (T2) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T2));
                case 2:
                    if (typeof(T3) == typeof(T))
                    {
                        Arg3 = (T3) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T3));
                case 3:
                    if (typeof(T4) == typeof(T))
                    {
                        Arg4 = (T4) (object) value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T4));
                case 4:
                    if (typeof(T5) == typeof(T))
                    {
                        Arg5 = (T5)(object)value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T5));

                case 5:
                    if (typeof(T6) == typeof(T))
                    {
                        Arg6 = (T6)(object)value;
                        return;
                    }
                    throw new SequenceArgException(typeof(T), index, typeof(T6));

                default:
                    throw new SequenceArgException(typeof(T), index);
            }
        }
        
        /// <summary>
        /// Checks the slots from Arg1 to Arg6 and returns valueIfNotFound when no declared type
        /// equals T.
        /// </summary>
        public override T Get<T>(T valueIfNotFound = default(T))
        {
            if (typeof(T) == typeof(T1))
            {
                return (T) (object) Arg1;
            }
            if (typeof(T) == typeof(T2))
            {
                return (T) (object) Arg2;
            }
            if (typeof(T) == typeof(T3))
            {
                return (T) (object) Arg3;
            }
            if (typeof(T) == typeof(T4))
            {
                return (T) (object) Arg4;
            }
            if (typeof(T) == typeof(T5))
            {
                return (T)(object)Arg5;
            }
            if (typeof(T) == typeof(T6))
            {
                return (T) (object) Arg6;
            }
            return valueIfNotFound;
        }

        /// <summary>
        /// A six-way exact-type chain. It throws with only the requested type when nothing matches.
        /// </summary>
        public override void Set<T>(T value)
        {
            if (typeof(T) == typeof(T1))
            {
                Arg1 = (T1) (object) value;
            }
            else if (typeof(T) == typeof(T2))
            {
                Arg2 = (T2) (object) value;
            }
            else if (typeof(T) == typeof(T3))
            {
                Arg3 = (T3) (object) value;
            }
            else if (typeof(T) == typeof(T4))
            {
                Arg4 = (T4) (object) value;
            }
            else if (typeof(T) == typeof(T5))
            {
                Arg5 = (T5) (object) value;
            }
            else if (typeof(T) == typeof(T6))
            {
                Arg6 = (T6) (object) value;
            }
            else
            {
                throw new SequenceArgException(typeof(T));
            }
        }

        public override void Clear()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
            Arg3 = default(T3);
            Arg4 = default(T4);
            Arg5 = default(T5);
            Arg6 = default(T6);
        }

        /// <summary>
        /// An index of 6 or higher, or a negative one, throws the index-only form.
        /// </summary>
        public override Type GetType(int index)
        {
            switch (index)
            {
                case 0:
                    return typeof(T1);
                case 1:
                    return typeof(T2);
                case 2:
                    return typeof(T3);
                case 3:
                    return typeof(T4);
                case 4:
                    return typeof(T5);
                case 5:
                    return typeof(T6);
                default:
                    throw new SequenceArgException(index);
            }
        }

        public override Boolean Contains<T>()
        {
            Type type = typeof(T);
            return (type == typeof(T1)) || (type == typeof(T2)) || (type == typeof(T3)) || (type == typeof(T4)) || (type == typeof(T5)) || (type == typeof(T6));
        }

        /// <summary>
        /// Returns the first position 0 to 5 whose type equals T exactly, or -1 when there is none.
        /// </summary>
        public override Int32 IndexOf<T>()
        {
            Type type = typeof(T);
            if (type == typeof(T1))
            {
                return 0;
            }
            if (type == typeof(T2))
            {
                return 1;
            }
            if (type == typeof(T3))
            {
                return 2;
            }
            if (type == typeof(T4))
            {
                return 3;
            }
            if (type == typeof(T5))
            {
                return 4;
            }
            if (type == typeof(T6))
            {
                return 5;
            }
            return -1;
        }
    }
}
