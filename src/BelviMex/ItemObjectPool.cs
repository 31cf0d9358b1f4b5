/*
 * Keeps one prefab and one stack of sleeping instances for each slot 0 to 7, all static, so every
 * caller for the same T shares them. SetObjectitem must run for a slot first. Create then reuses a
 * pooled instance or instantiates the prefab, and calls Init on it; Pool calls Sleep and pushes
 * the instance back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BelviMex {
	public abstract class ItemObjectPool<T> : MonoBehaviour {

		// 異なるPrefabを一つだけ出す
		private static GameObject[] ITEM = new GameObject[8]; // Prefab数

		// グループ単位でゲームオブジェクト管理
		private static readonly Stack<T>[] mObjPool = new Stack<T>[8];

		private static Stack<T> objPool_seed;

		public abstract void Init();

		public abstract void Sleep();
	
		// オブジェクトプールにあるオブジェクトをセットする
		public static void SetObjectitem(GameObject origin, int number) {
			// A new stack replaces any old one, and instances on the old stack drop out of the
			// pool without being destroyed.
			objPool_seed = new Stack<T>();	// インスタンス化
			mObjPool[number] = objPool_seed;
			ITEM[number] = origin;
		}

		// オブジェクト生成 またはスタック内にあるものを再利用
		public static T Create(int number) {
			T ret;
			if (mObjPool[number].Count > 0) {
				ret = Pop(number);
			} else {
			// プレハブから新たに生成
			GameObject temp = Instantiate(ITEM[number]);
			ret = temp.GetComponent<T>();
			}
		
			(ret as ItemObjectPool<T>).Init();

			return ret;
		}
	
		// スタックに積んであるものを取り出す
		private static T Pop(int number) {
			T ret = mObjPool[number].Pop();
			return ret;
		}

		// 取り出したければStackにPushしてスリープさせる
		public static void Pool(T obj, int number) {
			( obj as ItemObjectPool<T> ).Sleep();
			mObjPool[number].Push(obj);
		}

		// 初期化する時
		public static void PoolClear(int number) {
			mObjPool[number].Clear();
		}
	}
}
