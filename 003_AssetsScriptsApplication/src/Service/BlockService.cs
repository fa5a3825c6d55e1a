/*
 * Caches the list of blocked users from the blocks endpoint and posts add or delete requests for
 * one user id, reporting the outcome through a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;

namespace Assets.Scripts.Application.Service
{
	public static class BlockService
	{
		/// <summary>
		/// キャッシュ
		/// </summary>
		private static List<ListUser> blocks = null;
		/// <summary>
		/// Null until the first RequestBlocks whose reply is non-null, and a request with a null
		/// result keeps the previous list.
		/// </summary>
		public static List<ListUser> Blocks
		{
			get { return blocks; }
		}

		/// <summary>
		/// ブロック一覧リクエスト
		/// </summary>
		/// <returns></returns>
		public static IEnumerator RequestBlocks()
		{
			var client = new SimpleHttpClient<ListUsers>("blocks");
			yield return client.Get();

			if (client.Result != null) 
			{
				blocks = client.Result.list;
			}
		}

		/// <summary>
		/// ブロックの登録
		/// </summary>
		/// <param name="uid"></param>
		/// <returns></returns>
		public static IEnumerator RequestAddBlock(long uid, Action<bool> success)
		{
			// Success is reported as a non-null result. Neither this method nor RequestDelBlock
			// updates Blocks, so RequestBlocks must run again to show the change.
			var client = new SimpleHttpClient<Nocontent>("block/add");
			client.Parameters["block_uid"] = uid.ToString();
			yield return client.Post();

			if (success != null)
			{
				success(client.Result != null);
			}
		}

		/// <summary>
		/// ブロックの解除
		/// </summary>
		/// <param name="uid"></param>
		/// <returns></returns>
		public static IEnumerator RequestDelBlock(long uid, Action<bool> success)
		{
			var client = new SimpleHttpClient<Nocontent>("block/del");
			client.Parameters["block_uid"] = uid.ToString();
			yield return client.Post();

			if (success != null)
			{
				success(client.Result != null);
			}
		}
	}
}
