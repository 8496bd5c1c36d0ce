/*
 * Spawns psObj at each click's world position with z fixed at -3. The tenth click shows Obj_2D;
 * the 21st hides it, resets the count and loads scene 0.
 */
using UnityEngine;

public class screen_click : MonoBehaviour {
	public Transform psObj;
	private int _num;
	public GameObject Obj_2D;
	// Use this for initialization
	void Start () {
		Obj_2D.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector3 zeroZ = new Vector3(Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).x,Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).y,-3);
			Instantiate(psObj,zeroZ,transform.rotation);
			_num++;
			if(_num==10){
				Obj_2D.SetActive(true);
			}else if(_num>20){
				_num=0;
				Obj_2D.SetActive(false);
				Application.LoadLevel(0);
			}
		}
	}
}
