/*
 * A weapon pickup created with state false plays its sound and rises 2 units per physics step up
 * to y 10. It is destroyed after 5 s unless clicked. A click sends it toward a point 10 above
 * canon_base at 80 units per second. On reaching that z, it sets getItem to 2, spawns the message
 * and particle, adds 0.25 bullet damage and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class weapon : MonoBehaviour {

	private Transform targetweapon;
	public bool stateMov=false;//weaponlong is true
	public GameObject weaponParticle=null;
	public bool state = true;
	private GameObject canonBase=null;
	public GameObject msgObj=null;
	// Use this for initialization
	void Start () {
		// canonBase is only looked up here, so only instances starting with state false can fly to
		// the cannon.
		if(state==false){
			if(setupOnOff.onEffect == 1) gameObject.audio.Play();
			canonBase = GameObject.Find("canon_base");
			StartCoroutine(_weaponDis());
		}
	}
	//get long weapon
	void OnMouseUp () {
		if(state==false){
			state = true;
			stateMov = true;
		}
	}
	void FixedUpdate(){
		if(transform.position.y < 10 && state == false){
			
			transform.position= new Vector3(transform.position.x,transform.position.y+2,transform.position.z);	
		}
		//animation
		if(stateMov){
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(canonBase.transform.position.x,canonBase.transform.position.y+10,canonBase.transform.position.z),Time.deltaTime * 80f);
			if(transform.position.z == canonBase.transform.position.z){
				stateMov = false;
				mainScript.getItem=2;
				Instantiate(msgObj);
				Instantiate(weaponParticle,transform.position,transform.rotation);
				
				mainScript.bulletDamegeLv = mainScript.bulletDamegeLv + 0.25f;
				
				
			    Destroy(gameObject);
			}
		}
		
	}
	//weaponDistroy
	IEnumerator _weaponDis(){
		yield return new WaitForSeconds(5f);
		if(state==false) Destroy(gameObject);
	}
}
