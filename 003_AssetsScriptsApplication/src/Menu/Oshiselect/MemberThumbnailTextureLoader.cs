/*
 * Loads member thumbnail textures through an injected ordered texture loader and records every
 * handle it hands out so they can be released together. LoadAsync turns a member id into a file
 * name, which is cached per id, then starts the load and records the returned handle. Free
 * releases one recorded handle, and Dispose releases all that remain. After Dispose, LoadAsync
 * throws and Free does nothing.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Item;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	/// <summary>
	///     推しメンサムネイル画像読み込みするクラス。
	///     使い終わったら Dispose すること。
	/// </summary>
	public class MemberThumbnailTextureLoader : IMemberThumbnailTextureLoader, IDisposable
	{
		/// <summary>
		///     念のためのフラグ
		/// </summary>
		private bool disposed;

		/// <summary>
		/// 使用予定のファイル名をキャッシュしておく辞書
		/// </summary>
		private readonly IDictionary<MemberId, string> fileNameCache = new Dictionary<MemberId, string>(64);

		/// <summary>
		/// ハンドル用キャッシュ
		/// </summary>
		private readonly IList<Guid> handles = new List<Guid>(256);

		/// <summary>
		///     このクラスが読み込みに使うテクスチャローダー
		/// </summary>
		private readonly IOrderedTextureLoader textureLoader;

		/// <summary>
		///     推しメンサムネイル画像読み込みするクラスのコンストラクタ
		/// </summary>
		/// <param name="textureLoader"></param>
		/// <exception cref="ArgumentNullException">渡したパラメータが null だったら投げる</exception>
		public MemberThumbnailTextureLoader(IOrderedTextureLoader textureLoader)
		{
			if (textureLoader == null)
			{
				throw new ArgumentNullException("textureLoader");
			}
			this.textureLoader = textureLoader;
		}

		/// <summary>
		///     リソースの開放を行います。
		/// </summary>
		public void Dispose()
		{
			if (disposed)
			{
				return;
			}

			// Runs before disposed is set, because Free returns early once that flag is true and
			// would then release nothing.
			FreeAll();
			fileNameCache.Clear();
			handles.Clear();
			disposed = true;
		}

		/// <summary>
		///     指定した推しメンIdの推しメン画像を非同期で読み込みします。
		/// </summary>
		/// <param name="memberId">読みたい推しメンIdを渡す</param>
		/// <param name="handle">操作用のハンドルを取得するIdを渡して受け取る</param>
		/// <returns>推しメン画像を Texture2D として読み込んだ IObservable</returns>
		public IObservable<Texture2D> LoadAsync(MemberId memberId, out Guid handle)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(typeof(MemberThumbnailTextureLoader).Name);
			}

			var observable = textureLoader.LoadAsync(
				MakeFileNameFromMemberIdWithCache(memberId),
				memberId.Value,
				out handle);

			// Recorded so that Free and Dispose pass to the loader only the handles this instance
			// issued.
			handles.Add(handle);

			return observable;
		}

		/// <summary>
		///     推しメン画像を開放する
		/// </summary>
		/// <param name="handle">LoadAsyncで受け取ったハンドルを渡してください</param>
		public void Free(Guid handle)
		{
			if (disposed)
			{
				return;
			}

			// Remove returns false for an unknown or already freed handle, so a repeated Free is
			// ignored instead of reaching the loader.
			if (handles.Remove(handle))
			{
				textureLoader.Free(handle);
			}
		}

		/// <summary>
		///     このクラスで保持してるリソースをすべて開放する
		/// </summary>
		private void FreeAll()
		{
			// Walks backwards because each Free removes its entry from handles, and a forward walk
			// would skip entries as the indices shift.
			for (var i = handles.Count - 1; i >= 0; i--)
			{
				Free(handles[i]);
			}
		}

		/// <summary>
		/// キャッシュを利用したファイル名生成
		/// </summary>
		private string MakeFileNameFromMemberIdWithCache(MemberId memberId)
		{
			if (fileNameCache.ContainsKey(memberId))
			{
				return fileNameCache[memberId];
			}
			fileNameCache[memberId] = MakeFileNameFromMemberId(memberId);

			// The entry now exists, so this second call returns the cached name through the first
			// branch.
			return MakeFileNameFromMemberIdWithCache(memberId);

		}

		/// <summary>
		/// キャッシュ用ファイル名生成処理
		/// </summary>
		private static string MakeFileNameFromMemberId(MemberId memberId)
		{
			// Traced through the format, member id 123 gives "51" followed by "00000123", which is
			// "5100000123".
			return string.Format("{1:D2}{0:D8}", memberId.Value, 51);
		}
	}
}
