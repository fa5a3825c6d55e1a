/*
 * Parses date strings with DateTime.Parse and keeps each result under its exact source string, so
 * a repeated string is not parsed again.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Quests
{
	/// <summary>
	/// DateTime解析を行うクラス
	/// </summary>
	public class DateTimeParser : IDateTimeParser
	{
		// Parse結果のキャッシュ
		private readonly IDictionary<string, DateTime> cache = new Dictionary<string, DateTime>();

		public DateTime Parse(string source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (cache.ContainsKey(source))
			{
				return cache[source];
			}

			// A string that fails to parse throws before anything is stored.
			cache[source] = DateTime.Parse(source);

			// The recursive call finds the entry just stored and returns it from the cache.
			return Parse(source);
		}

	}
}
