/*
 * Keeps per-name lists of recycled GameObjects so prefabs are reused instead of created and
 * destroyed. Awake indexes the prefabs list by prefab name. getObject hands out a pooled object or
 * a new instance named after its key, and recycleObject returns an object to the list found by its
 * name. After OnDestroy, getObject logs and returns null, while recycleObject logs and destroys
 * the object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {

	public static ObjectPool instance;
	
	public List<GameObject> prefabs = new List<GameObject>();
	
	public Dictionary<string,GameObject> _prefabDic = new Dictionary<string, GameObject>();

	public Dictionary<string,List<GameObject>> _dic = new Dictionary<string, List<GameObject>>();


	/// <summary>
	/// Takes the most recently recycled object from the end of the list, as it was recycled,
	/// usually inactive, so the caller reactivates it; an unknown name yields a null prefab from
	/// getPrefabByName.
	/// </summary>
	public GameObject getObject(string name)
	{
		if(_dic == null)
		{
			DebugUtil.LogError("try to get object " + name + " after scene destroyed");
			return null;
		}
		//如果池子里面没有当前类型对象
		if(! _dic.ContainsKey(name))
		{
			_dic[name] = new List<GameObject>();
		}
		//取出池子里面的对象
		List<GameObject> list = _dic[name];
		if(list.Count == 0)
		{
            GameObject go = Instantiate(getPrefabByName(name)) as GameObject;
            go.name = name;
			return go ;
		}

		int index = list.Count;
		GameObject g = list[index - 1];
		list.RemoveAt(index - 1);
		return g;
	}


	public void recycleObject(GameObject obj,bool deactive = true)
	{
		if(_dic == null)
		{
			DebugUtil.LogWarning("try to recycle object "+obj.name + " after scene destroyed");
			Destroy(obj);
			return ;
		}
		// The key must already exist. This holds for objects from getObject, since it creates the
		// list for their name before handing them out, but a renamed object would not be found.
		List<GameObject> list = _dic[obj.name];
		list.Add(obj);
		if(deactive)
		{
			obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Recycles after delay seconds through a coroutine and always deactivates the object.
	/// </summary>
	public void recycleObject(GameObject obj,float delay)
	{
		StartCoroutine(recycle(obj,delay));
	}
	
	IEnumerator recycle(GameObject obj,float delay)
	{
		yield return new WaitForSeconds(delay);
		recycleObject(obj,true);
	}
	
	/// <summary>
	/// 根据名字取prefab
	/// </summary>
	/// <param name="name">Name.</param>
	GameObject getPrefabByName(string name)
	{
		GameObject go = null;
		_prefabDic.TryGetValue(name,out go);
		return go;
	}

	public void OnDestroy()
	{
		instance = null;
		destroy();
		DebugUtil.Log("Destroy Object Pool");
	}
	
	
	public void Awake()
	{
		instance = this;
		_prefabDic = new Dictionary<string, GameObject>();
		for(int i = 0,max = prefabs.Count;i < max;i++)
		{
			_prefabDic[prefabs[i].name] = prefabs[i];
		}
		_dic = new Dictionary<string, List<GameObject>>();
	}
	
	/// <summary>
	/// Destroys only objects waiting in the pool, because objects handed out and not recycled are
	/// not tracked here; later getObject and recycleObject calls check for the null dictionaries
	/// set here.
	/// </summary>
	void destroy()
	{
		foreach(string key in _dic.Keys)	//遍历所有类型对象池
		{
			List<GameObject> list = _dic[key];	//取出该类型对象池
			for(int i = 0,max = list.Count;i < max;i++)	//遍历池子里面的对象
			{
				GameObject.Destroy(list[i]);	//销毁游戏对象
			}
			list = null;
		}
		_dic = null;
		_prefabDic = null;
	}
}
