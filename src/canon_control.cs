/*
 * Drives a drag-to-aim cannon. Dragging maps the pointer's world x to the base's turn, and its
 * world z to recoil, barrel pitch and target height. Releasing the mouse spawns a target marker
 * and a shell, then resets the recoil piece and the target.
 */
using UnityEngine;

public class canon_control : MonoBehaviour {
	
	public Transform canonCB;
	public Transform canonBase;
	public Transform canonCyl;
	public Transform canonTarget;
	public Transform canonTarget_dis;
	public Transform bullet;
	
	private Vector3 screenPos;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDrag()
	{
		screenPos = new Vector3(Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).x,0,  Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).z);
		// Only z between 0.1 and 2.5 is applied, so pitch stays between 1 and 25 degrees; z = 1.5
		// gives 15 degrees and a target height of 18.
		if(screenPos.z>0.1f && screenPos.z<2.5f)
		{
			canonCB.transform.localPosition = new Vector3(0,0, screenPos.z);                           
			canonCyl.transform.rotation = Quaternion.Euler(screenPos.z*10,canonBase.eulerAngles.y,canonBase.eulerAngles.z);
			canonTarget.transform.localPosition = new Vector3(0 , 3+screenPos.z*10,0);                      
		}
		// x between -8 and 8 turns the base ten degrees per unit about z; x = 3 gives 30 degrees.
		if(screenPos.x>-8.0f && screenPos.x <8.0f)
		{
			canonBase.transform.rotation = Quaternion.Euler(-90,0, screenPos.x*10);
		}
	}
	
	// 놓았을때 탄을 쏜다
	void OnMouseUp()
	{
       
        Instantiate(canonTarget_dis, canonTarget.position, transform.rotation);
        Instantiate(bullet, canonCyl.position, transform.rotation);
		canonCB.transform.localPosition = new Vector3(0,0,0.2f);
		canonTarget.transform.localPosition = new Vector3(0 , 0,0);
	}
}
