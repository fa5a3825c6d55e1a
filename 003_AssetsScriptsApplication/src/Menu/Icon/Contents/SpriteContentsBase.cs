/*
 * Turns the Texture2D loaded by the base class into a full-size Sprite pivoted at its center. That
 * sprite is cached, so later loads reuse it instead of loading again. Contents exposes it,
 * IsLoading checks for it, and Dispose destroys it before the base class disposes.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public abstract class SpriteContentsBase : Texture2DContentsBase
    {
        protected SpriteContentsBase() { }


        protected Sprite Sprite { get; private set; }

        public override bool IsLoading
        {
            get { return this.Sprite == null; }
        }

        public override IObservable<UnityEngine.Object> OnLoadContentsObservable(int cacheLevel = 0)
        {
            if (this.Sprite != null)
            {
                // Sprite is checked again because this body runs at subscription time. If Dispose
                // cleared the sprite in between, the subscriber gets a NullReferenceException
                // error rather than a null value.
                return Observable.Create<UnityEngine.Object>(observer =>
                {
                    if (this.Sprite != null)
                    {
                        observer.OnNext(this.Sprite);
                        observer.OnCompleted();
                    }
                    else
                    {
                        observer.OnError(new NullReferenceException());
                    }

                    return Disposable.Create(() => { });
                });
            }

            return base.OnLoadContentsObservable(cacheLevel)
                .Select(obj =>
                {
                    // A null texture passes through as null and leaves Sprite unset, so IsLoading
                    // stays true.
                    if (obj == null)
                    {
                        return null;
                    }

                    var tex2d = obj as Texture2D;
                    this.Sprite = Sprite.Create(
                        tex2d,
                        new Rect(0f, 0f, tex2d.width, tex2d.height),
                        new Vector2(0.5f, 0.5f));
                    return this.Sprite;
                });
        }

        public override UnityEngine.Object Contents
        {
            get { return this.Sprite; }
        }

        public override void Dispose()
        {
            // Unity's bool conversion is false for both null and already destroyed objects. The
            // property is cleared before Destroy, so Contents returns null from then on.
            if (this.Sprite)
            {
                var spriteRef = this.Sprite;
                this.Sprite = null;
                GameObject.Destroy(spriteRef);
            }

            base.Dispose();
        }
    }
}
