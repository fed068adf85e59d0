/*
 * Scrolls a strip of prefab segments along x the same way AutoGenerateBackground scrolls sprites,
 * but every segment takes the same length, segmentLenght. Awake builds one SegmentBackground pool
 * per prefab. Each Update spawns a random segment at the lastPostion cursor until numberPreload
 * are queued, then returns the earliest one to its own pool once it lies distanceDeActive behind
 * the main camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackgroundParallax : MonoBehaviour {
	public Vector3 startPostion;
	public GameObject[] segments;
	public float segmentLenght;
	public int numberPreload;
	public bool isRandom;
	public float distanceDeActive;
	
	private Queue<Transform> activeSprites;
	private List<SegmentBackground> elements;
	private Vector3 lastPostion;
	
	// Use this for initialization
	void Awake () {
		activeSprites = new Queue<Transform> ();
		elements = new List<SegmentBackground> ();
		for (int i = 0; i < segments.Length; i++) {
			SegmentBackground element = new SegmentBackground();
			element.segment = segments[i];
			// All prefabs share one half width, so segmentLenght must match the prefabs' real size
			// or gaps and overlaps appear.
			element.halfWidth = segmentLenght/2;
			elements.Add(element);
		}
		lastPostion = startPostion;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (activeSprites.Count < numberPreload) {
			activeSprites.Enqueue (SpawnElement (elements[Random.Range(0, elements.Count)]).transform);
		}
		if (activeSprites.Peek ().transform.position.x < Camera.main.transform.position.x - distanceDeActive) {
			activeSprites.Peek().GetComponent<SegmentIdentify>().element.Despawn
				(activeSprites.Peek().gameObject);
			
			activeSprites.Dequeue();
		}
		
	}
	
	private GameObject SpawnElement(SegmentBackground ele){
		GameObject go = ele.Spawn (transform, lastPostion);
		
		// The cursor advances by segmentLenght, plus 0 to 3 units when isRandom is set.
		if (!isRandom) {
			lastPostion += new Vector3(ele.halfWidth * 2, 0);
		}
		else {
			lastPostion += new Vector3(ele.halfWidth * 2 + Random.Range(0f, 3f), 0);
		}
		
		return go;
	}
}
