/*
 * Defines an empty Model class and ModelList<T>, which pairs a JSON list array with its
 * total_count; PurchaseHandler reads product ids through ModelList<string>.
 */
using UnityEngine;
using JsonFx;
using System.Collections.Generic;



namespace Sollevik {
	public class Model {
		
		public Model () {
		}
	}
	

	public class ModelList <T> {

		public ModelList () {}

		[JsonName("list")]
		public T[] List{ get; set; }

		[JsonName("total_count")]
		public int TotalCount{ get; set; }
	}



}
