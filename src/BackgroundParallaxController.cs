/*
 * Pools one segment prefab for BackgroundParallax, keeping deactivated copies on a stack. Spawn
 * pops a copy or instantiates a new one, which gets a SegmentIdentify pointing back to this pool
 * so the caller can find the pool to despawn into. Despawn hides the copy and pushes it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SegmentBackground : MonoBehaviour
{
	public GameObject segment;
	public float halfWidth;
	public Stack<GameObject> inactives = new Stack<GameObject> ();
	
	public GameObject Spawn(Transform parent, Vector3 lastLocalPostion){
		GameObject go;
		if(inactives.Count == 0){
			go = Instantiate (segment, Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
			go.AddComponent<SegmentIdentify> ().element = this;
			go.transform.SetParent (parent);
		}
		else{
			go = inactives.Pop ();
		}
		// Sets the segment's centre half a width to the right of the cursor; y is kept and z
		// becomes 0.
		go.transform.localPosition = new Vector3 (lastLocalPostion.x + halfWidth, lastLocalPostion.y);
		go.gameObject.SetActive (true);
		return go;
	}
	public void Despawn(GameObject gameObject){
		gameObject.SetActive (false);
		inactives.Push (gameObject);
		
	}
}

public class SegmentIdentify: MonoBehaviour{
	public SegmentBackground element;
}
