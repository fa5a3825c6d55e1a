/*
 * Carries an inherit code record (guid, app id, code, availability flag) that InheritCodeService
 * parses from its responses.
 */
using UnityEngine;
using System;
using JsonFx;

namespace Sollevik {
	public class InheritCode {

		public InheritCode () {
		}

		[JsonName("guid")]
		public string Guid { get; set; }

		[JsonName("app_id")]
		public string AppId { get; set; }

		[JsonName("code")]
		public string Code { get; set; }

		[JsonName("is_available")]
		public bool Available { get; set; }

	}
	
}
