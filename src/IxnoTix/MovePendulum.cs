/*
 * Swings the object about z between +angle and -angle, keeping its x and y rotation. A cosine is
 * mapped to 0–1 and used as the interpolation factor.
 */
using UnityEngine;

namespace IxnoTix {
	public class MovePendulum : MonoBehaviour {
		private float startTime;
		private Quaternion qStart;
		private Quaternion qEnd;
		public bool forward;
		public float speed = 1.2f;
		public float angle = 15f;
		private float lerpTime = 5f;

		// Use this for initialization
		void Start () {
			qStart = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, angle);
			qEnd = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, -angle);
		}
		
		// Update is called once per frame
		void Update () {
			startTime += Time.deltaTime;
			
			// The factor is 1 at time 0, starting at -angle. The period is 2π/speed, about 5.2
			// seconds at speed 1.2.
			transform.rotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(startTime * speed + Mathf.PI/2)+1)/2);

		}
	}
}
