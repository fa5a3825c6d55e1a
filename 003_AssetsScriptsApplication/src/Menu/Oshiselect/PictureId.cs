/*
 * Wraps a long picture id in a value type, so that ids are equal, hash and sort by that number
 * alone.
 */
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// 推し画像IDを表す構造体
    /// </summary>
	public struct PictureId : IEquatable<PictureId>, IComparable<PictureId>
	{
        /// <summary>
        /// 渡された推し画像IDを保持する
        /// </summary>
        private readonly long value;


		/// <summary>
		///     推し画像IDを初期化する
		/// </summary>
		/// <param name="value">推し画像IDを表す整数値</param>
		public PictureId(long value)
		{
			this.value = value;
		}

		/// <summary>
		///     推し画像IDを取得するプロパティ
		/// </summary>
		public long Value
		{
			get { return value; }
		}

		/// <summary>
		///     文字列化する。
		/// </summary>
		/// <returns>整数値の文字列化した値</returns>
		public override string ToString()
		{
            return value.ToString();
		}

		/// <summary>
		///     指定したオブジェクトと自分が比べて等しいかどうか判定します。
		/// </summary>
		/// <param name="obj">比較するオブジェクトを渡してください。</param>
		/// <returns>等しい場合は True、それ以外は False</returns>
		public override bool Equals(object obj)
		{
			// Null input is never equal, and any object that is not a PictureId fails the is check
			// below.
			if (ReferenceEquals(obj, null))
			{
				return false;
			}

			return obj is PictureId
				   && ((PictureId)obj).Equals(this);
		}

		/// <summary>
		///     ハッシュ値を取得します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
		{
			// Hashes the same long that equality compares, so ids that are equal always produce
			// the same hash.
			return value.GetHashCode();
		}

		public bool Equals(PictureId other)
		{
			return value == other.value;
		}

		public int CompareTo(PictureId other)
		{
			// Orders by the plain numeric value, so new PictureId(5) sorts before new
			// PictureId(12), and a default PictureId holds 0.
			return value.CompareTo(other.value);
		}

		public static bool operator ==(PictureId left, PictureId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(PictureId left, PictureId right)
		{
			return !(left == right);
		}
	}
}
