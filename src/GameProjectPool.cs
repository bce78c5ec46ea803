/*
 * Pools the thrown projectiles built from the dot prefab. Awake pre-creates three inactive copies
 * parented under this object, Gain hands one out active, and Recyle takes one back inactive with
 * its polygon collider re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameProjectPool : MonoBehaviour
{
	public GameObject dot;
	public Queue<GameObject> _available;

	void Awake()
	{
		if (_available == null) 
		{
			_available = new Queue<GameObject>(3); 
			ExpandPool(3);
		}
	}

	public void ExpandPool(int count)
	{
		for (int i = 0; i < count; i++) {
			GameObject instance = Instantiate(dot) as GameObject;
			instance.transform.parent = this.transform;
			_available.Enqueue(instance);
			instance.SetActive(false);
		}
	}

	public void ExpandPool()
	{
		GameObject instance = Instantiate(dot) as GameObject;
		instance.transform.parent = this.transform;
		_available.Enqueue(instance);
		instance.SetActive(false);
	}

	public void Recyle(GameObject recyleObj)
	{
		// Re-enables the collider, because Hammer turns it off inside D triggers and a projectile
		// may be recycled while still there.
		recyleObj.GetComponent<PolygonCollider2D>().enabled = true;
		_available.Enqueue(recyleObj);
		recyleObj.SetActive(false);
	}
	
	public GameObject Gain()
	{
		// An empty queue grows by one first, so Gain still has an object to return.
		if(this._available.Count <= 0) {
			ExpandPool();
		}
		// Peek activates the head of the queue, and Dequeue then removes and returns that same
		// object.
		this._available.Peek().SetActive(true);
		return this._available.Dequeue();
	}

}
