/*
 * Keeps item files loaded around the visible rows of a list. Update loads the visible rows' files
 * plus more taken alternately before and after them, then releases every other loaded file.
 * DeleateOutRange releases everything except the visible rows' files. Both change the caller's
 * fileNameList, which records what is loaded.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Common{
/// <summary>
/// リスト系UIの周辺アイテムIcon読み込みクラス
/// </summary>
public class ListReourcePreLoading<T>{
	/// <summary>
	/// Rows whose file name is null or empty are skipped throughout.
	/// </summary>
	private Func<T, string> funcGetFileName;
	private Action<string>  actionLoadFile;
	private Action<string>  actionDeleateFile;

	/// <summary>コンストラクタ</summary>
	/// <param name="getFileName">オブジェクトからファイル名を取得するfunc</param>
	/// <param name="loadFile">指定ファイルを読み込む処理</param>
	/// <param name="deleateFile">指定ファイルの開放処理</param>
	public ListReourcePreLoading(Func<T, string> getFileName, Action<string> loadFile, Action<string> deleateFile){
		funcGetFileName   = getFileName;
		actionLoadFile    = loadFile;
		actionDeleateFile = deleateFile;
	}

	/// <summary>
	/// 新しく取得するファイルの周辺値を取得し、範囲外のファイルを解放する
	/// </summary>
	public void Update(List<T> baseList, List<string> fileNameList, int baseIdx, int dispCount, int preLoadNum){
		// 現在のファイルリスト
		var listOutRenge    = new List<string>(fileNameList);
		var listRangeFileName   = new List<string>();
		var listNextAddFile = new List<string>();

		// The limit counts distinct names, not rows. For example, baseIdx 10, dispCount 3 and
		// preLoadNum 2 give a limit of 5: rows 10 to 12 are taken first, then rows 9 and 13.
		int preLoadNumAll = preLoadNum + dispCount;
		int i, j;
		i = baseIdx - 1;
		j = baseIdx + dispCount;
		bool isNextExecI = true;
		bool isNextExecJ = true;

		// baseIndexからdispCount個はロード
		Action<int> addListFunc = (int num)=>{
			// A name that is already loaded is dropped from the release candidates; any other name
			// is queued for loading.
			var obj = baseList[num];
			string fileName = funcGetFileName(obj);
			if(string.IsNullOrEmpty(fileName)){
				return;
			}
			if(listRangeFileName.Contains(fileName) == false){
				listRangeFileName.Add(fileName);
			}
			if(fileNameList.Contains(fileName)){
				listOutRenge.Remove(fileName);
			}else{
				if(listNextAddFile.Contains(fileName) == false){
					listNextAddFile.Add(fileName);
				}
			}
		};
		// The visible rows are always taken, even if they alone go past the limit.
		for(int id = baseIdx; id < (baseIdx + dispCount); id++){
			if(id < 0 || id >= baseList.Count){
				continue;
			}
			addListFunc(id);
		}

		// あとはbaseIndex前後でどんどんロード
		// preLoadNum分追加したら終了
		do{
			// 1件目
			if(isNextExecI){
				// A side stops for good once it leaves the list or the limit is reached, so each
				// pass adds at most one row per side.
				if(i < 0 || i >= baseList.Count || listRangeFileName.Count >= preLoadNumAll){
					isNextExecI = false;
				}else{
					addListFunc(i);
				}
				i--;
			}

			// 2件目
			if(isNextExecJ){
				if(j < 0 || j >= baseList.Count || listRangeFileName.Count >= preLoadNumAll){
					isNextExecJ = false;
				}else{
					addListFunc(j);
				}
				j++;
			}

			// Stops when both sides are done, which covers lists too short to reach the limit.
			if((isNextExecI || isNextExecJ) == false){
				break;
			}
		}while(listRangeFileName.Count < preLoadNumAll);

		// ここまでで残ったlistNextAddFileをロード
		foreach(var fileName in listNextAddFile){
			actionLoadFile(fileName);
			// New names are recorded so that the next call treats them as loaded.
			fileNameList.Add(fileName);
		}

		// ここまでで残ったlistOutRengeを開放
		foreach(var fileName in listOutRenge){
			if(fileNameList.Contains(fileName)){
				actionDeleateFile(fileName);
				fileNameList.Remove(fileName);
			}
		}
	}

	/// <summary>
	/// リストの外にあるイメージを開放する
	/// </summary>
	public void DeleateOutRange(List<T> baseList, List<string> fileNameList, int baseIdx, int dispCount){
		// 現在のファイルリスト
		var listOutRenge    = new List<string>(fileNameList);

		// listOutRengeに現在表示している分がある場合は削除
		for(int id = baseIdx; id < (baseIdx + dispCount); id++){
			if(id < 0 || id >= baseList.Count){
				continue;
			}
			var obj = baseList[id];
			string fileName = funcGetFileName(obj);
			if(string.IsNullOrEmpty(fileName)){
				continue;
			}
			if(fileNameList.Contains(fileName)){
				listOutRenge.Remove(fileName);
			}
		}

		// 残ったlistOutRengeを開放
		foreach(var fileName in listOutRenge){
			if(fileNameList.Contains(fileName)){
				actionDeleateFile(fileName);
				fileNameList.Remove(fileName);
			}
		}
	}
}
}
