/*
 * Pools one background sprite. Spawn reuses a hidden copy or builds a new GameObject with a
 * SpriteRenderer at the given sorting order, tagged with ElementIdentify so the spawner can reach
 * this pool. Despawn hides the object and pushes it for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ElementBackground
{
	public Sprite sprite;
	public float halfWidth;
	public int sortingLayer;
	public Stack<GameObject> inactives = new Stack<GameObject> ();

	public GameObject Spawn(Transform parent, Vector3 lastLocalPostion){
		GameObject go;
		if(inactives.Count == 0){
			go = new GameObject (sprite.name);
			go.AddComponent<SpriteRenderer> ().sprite = sprite;
			go.GetComponent<SpriteRenderer> ().sortingOrder = sortingLayer;
			go.AddComponent<ElementIdentify> ().element = this;
			go.transform.SetParent (parent);
		}
		else{
			go = inactives.Pop ();
		}
		// The object is centred half a width past the cursor, so consecutive pieces line up edge
		// to edge.
		go.transform.localPosition = new Vector3 (lastLocalPostion.x + halfWidth, lastLocalPostion.y);
		go.gameObject.SetActive (true);
		return go;
	}
	public void Despawn(GameObject gameObject){
		gameObject.SetActive (false);
		inactives.Push (gameObject);

	}
}

public class ElementIdentify: MonoBehaviour{
	public ElementBackground element;
}
