/*
 * Random power-up pickup with the same rise, 5 s timeout and click-to-fly behaviour as gold, but
 * flying to 10 units above canon_base. On arrival it sets mainScript.getItem to 3 before
 * instantiating msgObj, spawns itemParticle, and _itemRandom hands one of three power-ups to the
 * matching itemDef icon before destroying this object.
 */
using UnityEngine;
using System.Collections;

public class item : MonoBehaviour {
    public bool state = true;
    private Transform targetItem;
    public bool stateMov = false;
    public GameObject itemParticle;
    public GameObject msgObj;
	// Use this for initialization
    void Start()
    {
        if (!state)
        {
            if (setupOnOff.onEffect == 1)
            {
                gameObject.audio.Play();
            }
            // Needs an object named canon_base; its position is read every step while flying.
            targetItem = GameObject.Find("canon_base").transform;
            StartCoroutine(_ItemDis());
        }
    }
    void OnMouseUp()
    {
        if (!state){ state = true; stateMov = true; }
    }
	void FixedUpdate () {
        if (transform.position.y < 10 && !state) { transform.position = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z); }
        if (stateMov)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(targetItem.position.x, targetItem.position.y + 10, targetItem.position.z), Time.deltaTime * 80);
            // Only y is offset from the target, so matching z means MoveTowards has arrived.
            if (transform.position.z == targetItem.position.z)
            {
                mainScript.getItem = 3; Instantiate(msgObj);
                Instantiate(itemParticle, transform.position, transform.rotation);
                _itemRandom();
            }
        } 
	}
    IEnumerator _ItemDis()
    {
        yield return new WaitForSeconds(5);
        if (!state)
        {
            Destroy(gameObject);
        }
    }
    public void _itemRandom()
    {
        stateMov = false;
        // Integer Random.Range excludes 4, so itemDef1, itemDef2 or itemDef3 is picked with one
        // chance in three each.
        int chooiceItem = Random.Range(1, 4);
        if (chooiceItem == 1)
        {
            GameObject.Find("itemDef1").GetComponent<itemImage>().thisMov(1);
        }
        else if (chooiceItem == 2)
        {
            GameObject.Find("itemDef2").GetComponent<itemImage>().thisMov(2);
        }
        else if (chooiceItem == 3)
        {
            GameObject.Find("itemDef3").GetComponent<itemImage>().thisMov(3);
        }
        Destroy(gameObject);
    }
}
