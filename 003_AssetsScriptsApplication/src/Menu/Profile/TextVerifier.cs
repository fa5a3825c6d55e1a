/*
 * Rejects null text and any text the ng-word table flags. If the table is missing, a warning is
 * logged once and every non-null text is accepted.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
	public class TextVerifier : ITextVerifier
	{
		private readonly NgWordTable ngWordTable;

		public TextVerifier(NgWordTable ngWordTable)
		{
			if (ngWordTable == null) {
				Debug.LogWarning("require ng-word table.");
			}

			this.ngWordTable = ngWordTable;
		}

		public bool IsValidText(string text)
		{
			return text != null &&
				!this.ContainsNgWord(text);
		}

		private bool ContainsNgWord(string text)
		{
			if (text == null) { throw new ArgumentNullException("text"); }

			return (this.ngWordTable != null) &&
				this.ngWordTable.ContainsNgWord(text);
		}
	}
}
