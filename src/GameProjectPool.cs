using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameProjectPool : MonoBehaviour
{
	public GameObject dot;
	public Queue<GameObject> _avaliableIndex;

	void Awake()
	{
		if (_avaliableIndex == null) 
		{
			_avaliableIndex = new Queue<GameObject>(3); 
			ExpandPool(3);
		}
	}

	public void ExpandPool(int count)
	{
		for (int i = 0; i < count; i++) {
			GameObject instance = Instantiate(dot) as GameObject;
			instance.transform.parent = this.transform;
			_avaliableIndex.Enqueue(instance);
			instance.SetActive(false);
		}
	}

	public void ExpandPool()
	{
		GameObject instance = Instantiate(dot) as GameObject;
		instance.transform.parent = this.transform;
		_avaliableIndex.Enqueue(instance);
		instance.SetActive(false);
	}

	public void Recyle(GameObject recyleObj)
	{
		recyleObj.GetComponent<PolygonCollider2D>().enabled = true;
		_avaliableIndex.Enqueue(recyleObj);
		recyleObj.SetActive(false);
	}
	
	public GameObject Gain()
	{
		if(this._avaliableIndex.Count <= 0) {
			ExpandPool();
		}
		this._avaliableIndex.Peek().SetActive(true);
		return this._avaliableIndex.Dequeue();
	}

}
