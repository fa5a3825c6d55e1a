/*
 * Tags logged events with a user id and records named events with string parameters.
 */
using System.Collections.Generic;

namespace Sollevik
{
	public interface IActionLogService
	{
		void SetUserId(string userId);
		void LogEvent(string type, Dictionary<string, string> parameters);
	}
}
