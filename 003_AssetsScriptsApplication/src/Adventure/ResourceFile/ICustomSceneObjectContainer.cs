using System;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.ResourceFile {
    /// <summary>
    /// Disposable, so the owner must dispose of the container when the scenario objects are no
    /// longer needed.
    /// </summary>
    public interface ICustomSceneObjectContainer : IDisposable {
        /// <summary>
        /// Containerから指定の名称のオブジェクトを取得する.
        /// </summary>
        /// <typeparam name="T">タイプ</typeparam>
        /// <param name="targetName">指定オブジェクト名</param>
        /// <returns>対象objectが見つからない場合は、nullを返す</returns>
        T FindObjectOfName<T>(string targetName) where T : class;

        /// <summary>
        /// Containerから指定の名称のオブジェクトを取得する.
        /// 拡張子が指定されていない場合は、存在するファイルの拡張子を検索し取得する.
        /// 拡張子は png > jpg > gif > mp4 > webm > ogv > mts > mov > mpg > ts > m2ts > m2t > m2v の順.
        /// </summary>
        /// <param name="targetName">指定オブジェクト名</param>
        /// <returns>対象objectが見つからない場合は、nullを返す</returns>
        GameObject FindObjectOfName(string targetName);
    }
}
