/*
 * Runs one enemy: it spawns at a random x on a far line, walks toward +z each physics step and
 * reacts to collisions by tag. Bullet, ground and wind hits lower enemyLifeLv and call
 * enemyLifeCheck, which at zero or less starts _dis to award score, roll one drop, spawn a soul
 * and remove the enemy. Wall and wallSub contacts hurt the player or the sub item and start
 * _wallDie. fallState ties these together: 0 alive and the only state that reacts to collisions, 1
 * tipping over after death, 2 hit a wall, 3 sinking before removal.
 */
using UnityEngine;
using System.Collections;

public class enemyMove : MonoBehaviour
{
    //motion
    private float rPos;
    /// <summary>
    /// Random per-enemy speed offset in [-1, 1] added to averSpeed, so with averSpeed 2 enemies
    /// walk between 1 and 3 units per second.
    /// </summary>
    private float averMove;
    private int fallState = 0;
    //effect
    private bool effectState;
    //object
    public int enemyNum = 1;
    public GameObject gold;
    public GameObject life;
    public GameObject weapon;
    public GameObject item;
    public GameObject enemyAni;
    public GameObject shadowObj;
    private GameObject fireEffect;
    /// <summary>
    /// Set by both the fire and ice branches of effect() and cleared by _wallDie; together with
    /// effectState it raises bullet damage and wall damage.
    /// </summary>
    private bool fireDamage;
    private GameObject iceEffect;
    private GameObject main;
    public GameObject impactEffectSmall;
    public GameObject soulObj;
    public GameObject groundEffect;
    public GameObject windEffect;
    public GameObject hitObj;
    //etc
    private bool moveState = true;
    public float averSpeed = 2f;
    public float animationSpeed = 1f;
    private bool fallDown = true;
    public float enemyLifeLv = 5;
    public float enemyDamage = 5;
    public int score = 5;
    public int dropGold = 20;
    public float itemDropValue = 4;
    public float shadowSize = 1.3f;
    /// <summary>
    /// Cleared on a hit so hitObj spawns at most once until hitStateReturn sets it back 0.5 s
    /// later.
    /// </summary>
    private bool hitState = true; //render effect id hit
    /// <summary>
    /// Read once in Start; "1" to "4" select fire, ice, earth or wind in effect(), and any other
    /// value gives no effect.
    /// </summary>
    private string slotA;

    void Start()
    {
        // Spawn at x between -14 and 14 on the line z = -46; FixedUpdate removes the enemy once z
        // passes 10.
        rPos = Random.Range(-14f, 14f);
        averMove = Random.Range(-1f, 1f);
        transform.position = new Vector3(rPos, -0.5f, -46f);
        // Random size between 90% and 120% of the prefab scale, e.g. 10.5 / 10 gives 1.05.
        transform.localScale = transform.localScale * (Random.Range(9f, 12f) / 10f);
        // Replaces the prefab reference with a fresh clone parented to this enemy so it follows
        // it; _dis and _wallDie unparent and later destroy this clone.
        shadowObj = (GameObject)Instantiate(shadowObj);
        shadowObj.transform.parent = transform;
        shadowObj.transform.position = transform.position;
        shadowObj.transform.localScale = new Vector3(shadowSize, shadowSize, shadowSize);
        enemyAni.animation.wrapMode = WrapMode.Loop;
        enemyAni.animation["walk"].speed = animationSpeed;
        main = GameObject.Find("MainCamera");
        // Overwrites the inspector value with the per-type life from mainScript's array, so
        // enemyNum must be a valid index into it.
        enemyLifeLv = main.GetComponent<mainScript>().enemyLifeLv[enemyNum];
        slotA = PlayerPrefs.GetString("slotA");
    }

    void OnCollisionEnter(Collision collision)
    {
        // Base damage from mainScript's static level; each damaging branch adds its own bonus to
        // this local copy only.
        float bulletD = mainScript.bulletDamegeLv;
        if (collision.gameObject.tag == "Finish" && fallState == 0)
        { //splash damage :bulletMove3.cs
            if (hitState)
            {
                hitState = false;
                Instantiate(hitObj, transform.position, Quaternion.identity);
            }
            if (effectState && fireDamage)
            {
                // Burning or frozen enemies take half their remaining life extra: life 10 and
                // bulletD 3 give bulletD 8, leaving 2.
                bulletD = bulletD + enemyLifeLv / 2;
            }
            enemyLifeLv = enemyLifeLv - bulletD;
            // Only this branch passes "ice", so only a kill by this kind of hit runs the ice
            // cleanup in enemyLifeCheck.
            enemyLifeCheck("ice", enemyLifeLv); //if die => dis :: if not die => effect
            effect(); //active everytime
        }
        else if (collision.gameObject.tag == "ground" && fallState == 0)
        {
            if (hitState)
            {
                hitState = false;
                Instantiate(hitObj, transform.position, Quaternion.identity);
            }
            int groundDec = PlayerPrefs.GetInt("propEarthLv");
            // The earth level adds to the damage: with bulletD 3 and level 5, the hit removes 8.
            enemyLifeLv = enemyLifeLv - (bulletD + groundDec);
            enemyLifeCheck("none", enemyLifeLv);
        }
        else if (collision.gameObject.tag == "wind" && fallState == 0)
        {
            if (hitState)
            {
                hitState = false;
                Instantiate(hitObj, transform.position, Quaternion.identity);
            }
            int windDec = PlayerPrefs.GetInt("propWindeLv");
            // Wind adds 0.4 per level: level 10 adds 4 to bulletD.
            enemyLifeLv = enemyLifeLv - (bulletD + windDec * 0.4f);
            enemyLifeCheck("none", enemyLifeLv);
        }
        else if (collision.gameObject.tag == "wall" && fallState == 0)
        {
            // Leaving state 0 and stopping movement keeps later contacts from counting this enemy
            // again.
            fallState = 2; moveState = false;
            if (effectState && fireDamage)
            {
                // A burning enemy hits 25% harder: enemyDamage 5 becomes 6.25, so 12.5 is taken
                // from the player.
                enemyDamage = enemyDamage * 1.25f;
            }
            GameObject.Find("MainCamera").GetComponent<mainScript>().playerLifeFunc(enemyDamage * 2); //hp - (damage param * 2)
            StartCoroutine(_wallDie());
            enemyAni.animation.wrapMode = WrapMode.Once;
            // Returns before hitStateReturn is started.
            return;
        }
        else if(collision.gameObject.tag == "wallSub" && fallState == 0)
        {
            // The sub item takes enemyDamage as is, without the doubling or the fire bonus used
            // for the main wall.
            collision.gameObject.GetComponent<subItemSummon>().lifesub(enemyDamage);
            fallState = 2; moveState = false;
            StartCoroutine( _wallDie());
            enemyAni.animation.wrapMode = WrapMode.Once;
            return;
        }
        // Reached after bullet, ground and wind hits and after any contact with another tag or in
        // any nonzero fallState.
        StartCoroutine(hitStateReturn());
    }

    /// <summary>
    /// Receives the already reduced life; above zero it does nothing.
    /// </summary>
    void enemyLifeCheck(string attr, float life)
    {
        if (life <= 0)
        {
            // Turns the enemy toward the scene object named Particle_congra(Clone), which must
            // exist when an enemy dies this way.
            transform.LookAt(GameObject.Find("Particle_congra(Clone)").transform.position);
            fallState = 1; StartCoroutine( _dis()); 
            moveState = false;
            hitState = false;
            enemyAni.animation.wrapMode = WrapMode.Once;
            // A frozen enemy killed by a bullet hit gets effectDisp's death branch, which fades
            // and removes the ice after 0.5 s.
            if (attr == "ice" && effectState && iceEffect != null)
            {
                StartCoroutine(effectDisp());
            }
        }
    }

    IEnumerator hitStateReturn()
    {
        yield return new WaitForSeconds(0.5f);
        hitState = true;
    }
    
    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so speed is averSpeed + averMove
        // units per second along local forward: 2 + (-0.5) gives 1.5.
        if (moveState){ transform.Translate(Vector3.forward * (averSpeed + averMove) * Time.deltaTime); }
        // Walking past z = 10 removes the enemy without any death or wall handling.
        if (transform.position.z > 10)
        {
            Destroy(gameObject);
        }
        if (fallState == 1)
        {
            // transform.rotation.x is the quaternion component, not an angle; tipping goes 5
            // degrees per step until that component reaches -0.5 or _fallStop clears fallDown 0.3
            // s into _dis.
            if (transform.rotation.x > -0.5f && fallDown)
            {
                transform.eulerAngles -= new Vector3(5, 0, 0);
            }
        }
        else if (fallState == 3)
        {
            // Sinks 0.05 units per step until _dis or _wallDie destroys the object.
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.05f, transform.position.z);
        }
    }
    IEnumerator _fallStop()
    {
        yield return new WaitForSeconds(0.3f);
        fallDown = false;
    }

    void effect()
    {
        // Fire and ice require no effect already active; earth and wind can trigger on every hit.
        if (slotA == "1") //Fire
        {
            int propFireLv = PlayerPrefs.GetInt("propFireLv");
            // Chance is (5 + level) in 90: level 10 gives 15/90, about 17%.
            if (Random.Range(0f, 90f) < 5 + propFireLv && !effectState)
            {
                effectState = true; fireDamage = true;
                // Clones a scene object named effectFire and parents it to the shadow, so it stays
                // with the shadow when _dis unparents it.
                fireEffect = (GameObject)Instantiate(GameObject.Find("effectFire"));
                fireEffect.transform.parent = shadowObj.transform;
                fireEffect.transform.position = shadowObj.transform.position;
                fireEffect.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }
        else if (slotA == "2") //Ice
        {
            int propIceLv = PlayerPrefs.GetInt("propIceLv");
            // propIceLv / 2 is integer division: level 7 gives 5 + 3, a chance of 8 in 90.
            if (Random.Range(0f, 90f) < 5 + propIceLv / 2 && !effectState)
            {
                effectState = true;fireDamage = true;
                iceEffect = (GameObject)Instantiate(GameObject.Find("effectIce"));
                iceEffect.transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                iceEffect.transform.position = shadowObj.transform.position;
                iceEffect.animation.Play("creat");
                // Freezing stops the walk; effectDisp later thaws it and restarts the walk
                // animation.
                moveState = false;enemyAni.animation.wrapMode = WrapMode.Once;
                StartCoroutine(effectDisp());
            }
        }
        else if (slotA == "3") //Earth
        {
            int propEarthLv = PlayerPrefs.GetInt("propEarthLv");
            // Chance is (5 + level / 2) in 140: level 10 gives 10 in 140, about 7%; wind below
            // uses the same rule.
            if (Random.Range(0f, 140f) < 5 + propEarthLv * 0.5f)
            {
                GameObject newEff = (GameObject)Instantiate(groundEffect, transform.position, Quaternion.identity);
                newEff.renderer.material.name = Random.Range(0, 1000).ToString();
                // Area grows 0.02 per level on both scale and collider radius: level 10 gives
                // scale 5.2 and radius 0.8.
                newEff.transform.localScale = new Vector3(5 + propEarthLv * 0.02f, 1, 5 + propEarthLv * 0.02f);
                newEff.GetComponent<SphereCollider>().radius = 0.6f + propEarthLv * 0.02f;
            }
        }
        else if (slotA == "4") //Wind
        {
            int propWindeLv = PlayerPrefs.GetInt("propWindeLv");
            if (Random.Range(0f, 140f) < 5 + propWindeLv * 0.5f)
            {
                Instantiate(windEffect, transform.position, Quaternion.identity);
            }
        }
    }
    IEnumerator effectDisp()
    {
        // The branch is fixed when the coroutine starts, by the life at that moment.
        if (enemyLifeLv <= 0)
        {
            yield return new WaitForSeconds(0.1f); iceEffect.animation.Play("disp");
            yield return new WaitForSeconds(0.4f); effectState = false;
            Destroy(iceEffect);
        }
        else
        {
            // Freeze lasts 3 + level / 8 + 1 seconds before the fade: level 8 gives 5 s, plus 0.4
            // s for the disp animation.
            float iceVal = PlayerPrefs.GetInt("propIceLv") / 8f + 1f;
            yield return new WaitForSeconds(3f + iceVal); iceEffect.animation.Play("disp");
            yield return new WaitForSeconds(0.4f);
            enemyAni.animation.wrapMode = WrapMode.Loop; enemyAni.animation.Play("walk");
            moveState = true; effectState = false;
            Destroy(iceEffect);
        }
    }
    public void allDie()
    {
        // Ignores enemies already dying or at a wall, so _dis runs at most once; unlike
        // enemyLifeCheck it neither turns the enemy nor handles ice.
        if (fallState != 0) return;
        fallState = 1; moveState = false;
        enemyAni.animation.wrapMode = WrapMode.Once;
        StartCoroutine(_dis());
    }
    IEnumerator _dis()
    {
        StartCoroutine(_fallStop());
        // Unparenting leaves the shadow, and any fire effect on it, in place while the body tips
        // and sinks.
        shadowObj.transform.parent = null;
        // Score is counted at once, before the 1.2 s fall; needs an object named Text3D_Exp with
        // scoreText.
        GameObject.Find("Text3D_Exp").GetComponent<scoreText>().scoreAdd(score);
        yield return new WaitForSeconds(1.2f);
        fallDown = false; fallState = 3;
        // Integer Random.Range excludes 5, so each of the four drop kinds is picked 25% of the
        // time before its own roll.
        switch (Random.Range(1, 5))
        {
            case 1: //gold
                // Roll 0 to 99 against 25 times itemDropValue: the default 4 gives 100, so gold
                // always drops when picked, and the other kinds drop 40% of the time.
                if (Random.Range(0, 100) < 25 * itemDropValue)
                {
                    // goldStatic is then set to dropGold even when no gold spawns; gold.Start
                    // reads it as the amount to award.
                    Instantiate(gold, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z),
                    Quaternion.Euler(45, 0, 0));
                } mainScript.goldStatic = dropGold;
                break;
            case 2: //life
                if (Random.Range(0, 100) < 10 * itemDropValue)
                {
                    Instantiate(life, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z),
                    Quaternion.Euler(45, 0, 0));
                } break;
            case 3: //weapon
                if (Random.Range(0, 100) < 10 * itemDropValue)
                {
                    Instantiate(weapon, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z),
                    Quaternion.Euler(45, 0, 0));
                } break;
            case 4: //item
                if (Random.Range(0, 100) < 10 * itemDropValue)
                {
                    Instantiate(item, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z),
                    Quaternion.Euler(45, 0, 0));
                } break;
        }
        // Random.Range(0, 10) > 2 holds for 3 to 9, so a soul spawns 7 times in 10.
        if(Random.Range(0, 10) > 2){Instantiate(soulObj, transform.position, Quaternion.identity);}
        timeCount.dieMonsterNum++;
        yield return new WaitForSeconds(1.2f);
        // The enemy goes in this frame, which stops effectDisp, so a frozen enemy's ice goes with
        // it; iceEffect may be null here.
        StartCoroutine(effectDisp());
        Destroy(iceEffect); Destroy(shadowObj); Destroy(gameObject);
    }
    IEnumerator _wallDie()
    {
        fireDamage = false;shadowObj.transform.parent = null;
        if (setupOnOff.onVibra == 1) { vibration.vibratorRun(200); }
        GameObject impact = (GameObject)Instantiate(impactEffectSmall,
        new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), Quaternion.identity);
        impact.renderer.material.name = Random.Range(0, 1000).ToString();
        yield return new WaitForSeconds(2.0f);
        // After 2 s the body starts sinking and the shadow is removed; 1.2 s later the enemy is
        // destroyed.
        fallState = 3;Destroy(shadowObj);
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }
}
