/*
 * Drives one of three power-up icons. Start parks the icon at x = -19, picks its texture from
 * itemTextureNum (1 expand, 2 speedup, 3 magnetic) and resets the shared effects: explosionScale
 * 2.5, bullet speed 15 and stateMov off on the gold, life, weapon and item references. thisMov(n),
 * called by item._itemRandom, shows the icon at x = -15 and applyItem turns the effect on; _return
 * waits, restores the default and parks the icon again.
 */
using UnityEngine;
using System.Collections;

public class itemImage : MonoBehaviour {
    public int itemTextureNum = 1;
    public GameObject expObj;
    public GameObject bullet;
    public int itemLoad = 0;
    //items
    public GameObject itemGold;
    public GameObject itemlife;
    public GameObject itemWeapon;
    public GameObject itemItem;
    //item image
    public Texture magnetic;
    public Texture speedup;
    public Texture expand;

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(-19f, transform.position.y, transform.position.z);
        itemLoad = 0;
        if (itemTextureNum == 1) { renderer.material.mainTexture = expand; }
        else if (itemTextureNum == 2) { renderer.material.mainTexture = speedup; }
        else if (itemTextureNum == 3) { renderer.material.mainTexture = magnetic; }
        expRanDis.explosionScale = 2.5f;
        bullet.GetComponent<bulletMove3>().bulletSpeed = 15;
        itemGold.GetComponent<gold>().stateMov = false;
        itemlife.GetComponent<life>().stateMov = false;
        itemWeapon.GetComponent<weapon>().stateMov = false;
        itemItem.GetComponent<item>().stateMov = false;
	}
    public void thisMov(int itemNo)
    {
        itemLoad = itemNo;
        transform.position = new Vector3(-15f, transform.position.y, transform.position.z);
        applyItem();
    }
    private void applyItem()
    {
        // 1 doubles the explosion size, 2 triples bullet speed from 15 to 45, and 3 sets stateMov
        // on all four pickup references.
        if (itemLoad == 1) { expRanDis.explosionScale = 5f; }
        else if (itemLoad == 2) { bullet.GetComponent<bulletMove3>().bulletSpeed = 45; }
        else if (itemLoad == 3)
        {
            itemGold.GetComponent<gold>().stateMov = true;
            itemlife.GetComponent<life>().stateMov = true;
            itemWeapon.GetComponent<weapon>().stateMov = true;
            itemItem.GetComponent<item>().stateMov = true;
        }
        StartCoroutine(_return());
    }
    IEnumerator _return()
    {
        // The branch and its wait (20, 25 or 20 s) are fixed by itemLoad when the coroutine
        // starts; a second thisMov during the wait starts another timer, and the first still
        // restores the default at its own deadline.
        if (itemLoad == 1)
        {
            yield return new WaitForSeconds(20);
            expRanDis.explosionScale = 2.5f;
            transform.position = new Vector3(-19f, transform.position.y, transform.position.z);
        }
        else if(itemLoad == 2)
        {
            yield return new WaitForSeconds(25);
            bullet.GetComponent<bulletMove3>().bulletSpeed = 15;
            transform.position = new Vector3(-19f, transform.position.y, transform.position.z);
        }
        else if(itemLoad == 3)
        {
            yield return new WaitForSeconds(20);
            itemGold.GetComponent<gold>().stateMov = false;
            itemlife.GetComponent<life>().stateMov = false;
            itemWeapon.GetComponent<weapon>().stateMov = false;
            itemItem.GetComponent<item>().stateMov = false;
            transform.position = new Vector3(-19f, transform.position.y, transform.position.z);
        }
        itemLoad = 0;
    }
}
