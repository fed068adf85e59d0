/*
 * Tiles sprites endlessly along x behind the moving camera, reusing them through ElementBackground
 * pools. Awake builds one pool per sprite, with half its width, and sets the placement cursor
 * lastPostion to startPostion. Each Update spawns at most one randomly chosen piece at the cursor
 * until numberPreload are queued. It then recycles the front of the queue, the earliest placed
 * piece, once it falls more than distanceDeActive behind the main camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AutoGenerateBackground : MonoBehaviour {
	public Vector3 startPostion;
	public Sprite[] sprites;
	public int numberPreload;
	public int sortLayerIndex;
	public bool isRandom;
	public float distanceDeActive;

	private Queue<Transform> activeSprites;
	private List<ElementBackground> elements;
	private Vector3 lastPostion;

	// Use this for initialization
	void Awake () {
		activeSprites = new Queue<Transform> ();
		elements = new List<ElementBackground> ();
		for (int i = 0; i < sprites.Length; i++) {
			ElementBackground element = new ElementBackground();
			element.sprite = sprites[i];
			element.halfWidth = sprites[i].bounds.size.x/2;
			element.sortingLayer = sortLayerIndex;
			elements.Add(element);
		}
		lastPostion = startPostion;
		
	
	}
	
	// Update is called once per frame
	void Update () {

		if (activeSprites.Count < numberPreload) {
			activeSprites.Enqueue (SpawnElement (elements[Random.Range(0, elements.Count)]).transform);
			}
		// At most one piece is recycled per frame, and it always comes from the front of the
		// queue.
		if (activeSprites.Peek ().transform.position.x < Camera.main.transform.position.x - distanceDeActive) {
			activeSprites.Peek().GetComponent<ElementIdentify>().element.Despawn
				(activeSprites.Peek().gameObject);

			activeSprites.Dequeue();
			}

	}

	private GameObject SpawnElement(ElementBackground ele){
		GameObject go = ele.Spawn (transform, lastPostion);

		if (!isRandom) {
			// Spawn centres the piece at lastPostion.x + halfWidth, so moving the cursor by the
			// full width makes pieces touch. For example, width 4 from x=0 centres at 2 and the
			// next piece starts at 4.
			lastPostion += new Vector3(ele.halfWidth * 2, 0);
		}
	else {
			// In random mode a gap of 0 to 3 units is added after each piece.
			lastPostion += new Vector3(ele.halfWidth * 2 + Random.Range(0f, 3f), 0);
		}

		return go;
	}



}
