/*
 * Shows kill progress toward the stage's target. Start sets requirNum from the saved stage and
 * resets the shared static counters; each call to the static enemyNum() adds one 1/requirNum step
 * to addScale, and the delayScale loop copies addScale into the bar's x scale every 0.5 s, grows
 * circleObj1 once per reported kill and fades circleObj2 in.
 */
using UnityEngine;
using System.Collections;

public class gauge : MonoBehaviour
{
    private static bool scaleState = true;
    public GameObject circleObj1; public GameObject circleObj2;
    private int requirNum = 120; public static int requirStatic; public static int requirNumStatic;
    private static float minValue;
    private static float addScale;
	// Use this for initialization
	void Start () {
        stageMonRequire();
        requirNumStatic = 0; addScale = 0.0f;
        transform.localScale = new Vector3(1, 1, 1);
        // Scale is forced to 1 first, so one kill is worth 1/requirNum: with 20 kills each adds
        // 0.05 and the bar is full at 1.
        minValue = transform.localScale.x / requirNum;
        transform.localScale = new Vector3(transform.localScale.x / requirNum, transform.localScale.y, transform.localScale.z);
        circleObj2.renderer.material.color = new Color(1f, 1f, 1f, 0f);
        StartCoroutine(delayScale());
	}
    private void stageMonRequire() //Killing number
    {
        int nowStage = PlayerPrefs.GetInt("Stage");
        // Stage 0, the PlayerPrefs default when unset, and stages above 20 fall to the else and
        // need 100 kills; stage 12 needs 60.
        if (nowStage == 1 || nowStage == 2) { requirNum = 15; }
        else if (nowStage == 3 || nowStage == 4) { requirNum = 20; }
        else if (nowStage == 5 || nowStage == 6) { requirNum = 30; }
        else if (nowStage == 7 || nowStage == 8) { requirNum = 40; }
        else if (nowStage == 9 || nowStage == 10) { requirNum = 50; }
        else if (nowStage > 10 && nowStage <= 15) { requirNum = 60; }
        else if (nowStage > 15 && nowStage <= 20) { requirNum = 80; }
        else { requirNum = 100; }
        requirStatic = requirNum;
    }
    public static void enemyNum()
    {
        addScale += minValue; //gauge increase
        requirNumStatic++;
        scaleState = true; //circle scale => one time increase
    }
    IEnumerator delayScale()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(addScale, transform.localScale.y, transform.localScale.z);
        // The circle grows by addScale / 40 only on ticks after a kill and only up to requirNum
        // kills; beyond that it is reset to 0.1.
        if (scaleState && requirNumStatic < requirNum + 1)
        {
            circleObj1.transform.localScale = new Vector3(
            circleObj1.transform.localScale.x + addScale / 40,
                circleObj1.transform.localScale.y,
            circleObj1.transform.localScale.z + addScale / 40
            ); scaleState = false;
        }
        else if (requirNumStatic > requirNum){circleObj1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);}
        // Alpha equals progress, so circleObj2 is fully opaque once the bar is full.
        circleObj2.renderer.material.color = new Color(1f, 1f, 1f, addScale);
        StartCoroutine(delayScale());
    }
}
