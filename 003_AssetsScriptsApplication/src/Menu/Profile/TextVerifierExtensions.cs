/*
 * Compose joins two verifiers into one that accepts a text only when every inner verifier accepts
 * it. All() stops at the first rejection, so later verifiers are then not called.
 */
using System;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Profile
{
	public static class TextVerifierExtensions
	{
		public static ITextVerifier Compose(this ITextVerifier self, ITextVerifier other)
		{
			if (self == null) { throw new ArgumentNullException("self"); }
			if (other == null) { throw new ArgumentNullException("other"); }

			return new ComposedTextVerifier(self, other);
		}

		private class ComposedTextVerifier : ITextVerifier
		{
			private readonly ITextVerifier[] verifiers;

			public ComposedTextVerifier(params ITextVerifier[] verifiers)
			{
				// A null list or a null element is refused here, so IsValidText can call each
				// verifier without checking for null.
				if (verifiers == null || verifiers.Contains(null)) {
					throw new ArgumentException();
				}

				this.verifiers = verifiers;
			}

			public bool IsValidText(string text)
			{
				return this.verifiers.All(x => x.IsValidText(text));
			}
		}
	}
}
