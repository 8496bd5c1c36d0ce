/*
 * Pickup message: Start picks getTex[0], [1] or [2] for mainScript.getItem 1, 2 or 3 (other values
 * keep the material's texture), places it at (0, 4, -25), and move() slides it toward -z over 20
 * steps before removal 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class getItem : MonoBehaviour {
    public Texture[] getTex;
	// Use this for initialization
	void Start () {
        if (mainScript.getItem == 1)
        {
            renderer.material.mainTexture = getTex[0];
        }
        else if (mainScript.getItem == 2)
        {
            renderer.material.mainTexture = getTex[1];
        }
        else if (mainScript.getItem == 3)
        {
            renderer.material.mainTexture = getTex[2];
        }
        transform.position = new Vector3(0f, 4f, -25f);
        StartCoroutine(move());
	}
    IEnumerator move()
    {
        for (int i = 0; i < 20; i++)
        {
            // Step i moves i/40, so the 20 steps cover 190/40 = 4.75 units.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - i / 40f);
            yield return new WaitForSeconds(0.01f);
        } Destroy(gameObject, 0.5f);
    }
}
