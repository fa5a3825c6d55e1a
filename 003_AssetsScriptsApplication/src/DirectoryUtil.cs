/*
 * Deletes a directory and its contents, doing nothing if it doesn't exist.
 */
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// ディレクトリユーティリティ。
	/// </summary>
	public class DirectoryUtil
	{
		public static void Delete(string targetDir)
		{
			if (!Directory.Exists(targetDir))
                return;
			
			// GetFiles lists only top-level files, so only those have their attributes reset
			// before deleting.
			string[] files = Directory.GetFiles(targetDir);

			foreach (var file in files)
			{
				File.SetAttributes(file, FileAttributes.Normal);
			}

			Directory.Delete(targetDir, true);
		}
	}
}
