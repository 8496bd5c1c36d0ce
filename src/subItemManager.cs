/*
 * If a subItem string is saved, waits one second and fades in each button in turn, raising alpha
 * from 0 to 1 over 21 steps.
 */
using UnityEngine;
using System.Collections;

public class subItemManager : MonoBehaviour {
	public GameObject[] subItemBtn;
	// Use this for initialization
	void Start () {
		string savedSubItem = PlayerPrefs.GetString("subItem");
		if(savedSubItem!=string.Empty){
			// The split needs at least two fields, and three when the second field is not 1.
			if(savedSubItem.Split(","[0])[1] == "1") { }
			else if(savedSubItem.Split(","[0])[2] == "1") { }
			StartCoroutine(subItemSet());
		}
	}
	
	IEnumerator subItemSet () {
		yield return new WaitForSeconds(1f);
		for(int i=0;i<subItemBtn.Length;i++){
			subItemBtn[i].SetActive(true);
			for(int j=0;j<21;j++){
				subItemBtn[i].renderer.material.color = new Color(1,1,1,j/20f);		
				yield return new WaitForSeconds(0.05f);
			}
		}
	}
}
