/*
 * Plain JsonFx data object; the rev key maps to Revision, and the other keys match their property
 * names.
 */
namespace Sollevik
{
	public class Agreement
	{
		[JsonFx.JsonName("rev")]
		public int Revision { get; set; }
		[JsonFx.JsonName("type")]
		public string Type { get; set; }
		[JsonFx.JsonName("body")]
		public string Body { get; set; }
		[JsonFx.JsonName("title")]
		public string Title { get; set; }
	}
}
