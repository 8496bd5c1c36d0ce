/*
 * Moves toward a point 2 above canon_base at 100 units per second. On first reaching its z, it may
 * advance the gauge, plays a sound and is destroyed after 0.3 s.
 */
using UnityEngine;

public class soul : MonoBehaviour {
	private Transform targetPos;
	private bool state = true;
		
	void Start () {
		targetPos = GameObject.Find("canon_base").transform;
	}
	void FixedUpdate () {
		transform.position = Vector3.MoveTowards(transform.position,new Vector3(targetPos.position.x,targetPos.position.y+2.0f,targetPos.position.z),Time.deltaTime * 100f);
		if(transform.position.z == targetPos.position.z && state){
			state = false;
			//soul gat
			if(gauge.requirNumStatic < gauge.requirStatic+1) gauge.enemyNum();
			if(setupOnOff.onEffect == 1) gameObject.audio.Play();
			Destroy(gameObject,0.3f);
		}
	}
}
