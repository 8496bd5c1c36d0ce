/*
 * Plays sound[0] when the shared static explosionScale is below 5 and sound[1] otherwise, then
 * widens on x and z by explosionScale / 10 per physics step (0.25 at 2.5) until its x scale
 * reaches explosionScale, and destroys itself.
 */
using UnityEngine;

public class expRanDis : MonoBehaviour {
    private float xScale;
    private float yScale;
    public AudioClip[] sound;
    /// <summary>
    /// Shared by every explosion; itemImage raises it to 5 while its first power-up is active.
    /// </summary>
    public static float explosionScale = 2.5f;

    // Use this for initialization
    void Start () {
        if (explosionScale < 5)
        {
            audio.clip = sound[0] ;
            audio.Play();
        }
        else
        {
            audio.clip = sound[1];
            audio.Play();
        }
    }
	
	void FixedUpdate () {
        if (transform.localScale.x < explosionScale)
        {
            xScale += explosionScale / 10; yScale += explosionScale / 10;
            transform.localScale = new Vector3(0.4f + xScale, 0.4f, 0.4f + xScale);
        } else { Destroy(gameObject); }
	}
}
