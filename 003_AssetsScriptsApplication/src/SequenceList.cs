/*
 * Holds a fixed, ordered group of typed scenes, from one to six, and pairs each group with a
 * matching argument object. The abstract base lets callers keep a sequence of any length without
 * knowing its type parameters. Enumerating one yields its scenes as Scene.Base in slot order.
 * CreateArg returns a SequenceArg whose type parameters match the list's own.
 */
namespace Assets.Scripts.Application
{
    using System.Collections.Generic;

    /// <summary>
    /// Callers can loop over any concrete list through this base type. Each scene is upcast to
    /// Scene.Base, so the per-slot types T1..Tn are visible only through the concrete subclass
    /// properties.
    /// </summary>
    public abstract class SequenceList : IEnumerable<Scene.Base>
    {
        public abstract IEnumerator<Scene.Base> GetEnumerator();
        /// <summary>
        /// Each subclass overrides this so the argument's type parameters line up slot for slot
        /// with its scenes.
        /// </summary>
        public abstract SequenceArg CreateArg(string sequenceName);

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so a plain IEnumerable loop sees
        /// the same scenes in the same order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SequenceList<T1> : SequenceList
    {
        /// <summary>
        /// The setter is private and runs only in the constructor, so the scene is fixed once the
        /// list is built.
        /// </summary>
        public Scene.Base<T1> Scene1 { get; private set; }

        /// <summary>
        /// The constructor stores the argument as given, with no null check.
        /// </summary>
        public SequenceList(Scene.Base<T1> scene1)
        {
            Scene1 = scene1;
        }

        /// <summary>
        /// The iterator runs lazily, and each GetEnumerator call starts a fresh pass. A null Scene1
        /// is yielded as null rather than skipped.
        /// </summary>
        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
        }

        /// <summary>
        /// For SequenceList&lt;A&gt; and the name "title", this returns new
        /// SequenceArg&lt;A&gt;("title").
        /// </summary>
        public override SequenceArg CreateArg(string sequenceName)
        {
            return new SequenceArg<T1>(sequenceName);
        }
    }

    public class SequenceList<T1, T2> : SequenceList
    {
        public Scene.Base<T1> Scene1 { get; private set; }
        public Scene.Base<T2> Scene2 { get; private set; }

        public SequenceList(Scene.Base<T1> scene1, Scene.Base<T2> scene2)
        {
            Scene1 = scene1;
            Scene2 = scene2;
        }

        /// <summary>
        /// Constructed as (s1, s2), this yields s1 then s2, exactly two elements, in
        /// constructor-argument order.
        /// </summary>
        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
            yield return Scene2;
        }

        public override SequenceArg CreateArg(string sequenceName)
        {
            // The returned argument carries the same two type parameters, in the same order, as
            // this list.
            return new SequenceArg<T1, T2>(sequenceName);
        }
    }

    public class SequenceList<T1, T2, T3> : SequenceList
    {
        public Scene.Base<T1> Scene1 { get; private set; }
        public Scene.Base<T2> Scene2 { get; private set; }
        public Scene.Base<T3> Scene3 { get; private set; }

        public SequenceList(Scene.Base<T1> scene1, Scene.Base<T2> scene2, Scene.Base<T3> scene3)
        {
            Scene1 = scene1;
            Scene2 = scene2;
            Scene3 = scene3;
        }

        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
            yield return Scene2;
            yield return Scene3;
        }

        public override SequenceArg CreateArg(string sequenceName)
        {
            return new SequenceArg<T1, T2, T3>(sequenceName);
        }
    }

    public class SequenceList<T1, T2, T3, T4> : SequenceList
    {
        public Scene.Base<T1> Scene1 { get; private set; }
        public Scene.Base<T2> Scene2 { get; private set; }
        public Scene.Base<T3> Scene3 { get; private set; }
        public Scene.Base<T4> Scene4 { get; private set; }

        public SequenceList(Scene.Base<T1> scene1, Scene.Base<T2> scene2, Scene.Base<T3> scene3, Scene.Base<T4> scene4)
        {
            Scene1 = scene1;
            Scene2 = scene2;
            Scene3 = scene3;
            Scene4 = scene4;
        }

        /// <summary>
        /// Order follows the constructor arguments, so Scene1 always comes first and Scene4 last.
        /// </summary>
        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
            yield return Scene2;
            yield return Scene3;
            yield return Scene4;
        }

        public override SequenceArg CreateArg(string sequenceName)
        {
            return new SequenceArg<T1, T2, T3, T4>(sequenceName);
        }
    }

    /// <summary>
    /// Arg数指定で配列を結合させる
    /// </summary>
    public class SequenceList<T1, T2, T3, T4, T5> : SequenceList
    {
        public Scene.Base<T1> Scene1 { get; private set; }
        public Scene.Base<T2> Scene2 { get; private set; }
        public Scene.Base<T3> Scene3 { get; private set; }
        public Scene.Base<T4> Scene4 { get; private set; }
        public Scene.Base<T5> Scene5 { get; private set; }

        public SequenceList(Scene.Base<T1> scene1, Scene.Base<T2> scene2, Scene.Base<T3> scene3, Scene.Base<T4> scene4, Scene.Base<T5> scene5)
        {
            Scene1 = scene1;
            Scene2 = scene2;
            Scene3 = scene3;
            Scene4 = scene4;
            Scene5 = scene5;
        }

        /// <summary>
        /// This yields five elements, with slot n holding the n-th constructor argument.
        /// </summary>
        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
            yield return Scene2;
            yield return Scene3;
            yield return Scene4;
            yield return Scene5;
        }

        public override SequenceArg CreateArg(string sequenceName)
        {
            // Here the argument has five type parameters, one per scene slot.
            return new SequenceArg<T1, T2, T3, T4, T5>(sequenceName);
        }
    }

    /// <summary>
    /// Arg数指定で配列を結合させる
    /// </summary>
    public class SequenceList<T1, T2, T3, T4, T5, T6> : SequenceList
    {
        public Scene.Base<T1> Scene1 { get; private set; }
        public Scene.Base<T2> Scene2 { get; private set; }
        public Scene.Base<T3> Scene3 { get; private set; }
        public Scene.Base<T4> Scene4 { get; private set; }
        public Scene.Base<T5> Scene5 { get; private set; }
        public Scene.Base<T6> Scene6 { get; private set; }

        public SequenceList(Scene.Base<T1> scene1, Scene.Base<T2> scene2, Scene.Base<T3> scene3, Scene.Base<T4> scene4, Scene.Base<T5> scene5, Scene.Base<T6> scene6)
        {
            Scene1 = scene1;
            Scene2 = scene2;
            Scene3 = scene3;
            Scene4 = scene4;
            Scene5 = scene5;
            Scene6 = scene6;
        }

        /// <summary>
        /// Six slots is the largest group defined here, so a longer sequence cannot be built from
        /// these classes alone.
        /// </summary>
        public override IEnumerator<Scene.Base> GetEnumerator()
        {
            yield return Scene1;
            yield return Scene2;
            yield return Scene3;
            yield return Scene4;
            yield return Scene5;
            yield return Scene6;
        }

        public override SequenceArg CreateArg(string sequenceName)
        {
            // The six type parameters are passed through unchanged, keeping each argument slot
            // typed like its scene.
            return new SequenceArg<T1, T2, T3, T4, T5, T6>(sequenceName);
        }
    }
}
