/*
 * Sorts the car's trigger and physics contacts by tag, reporting coins, checkpoints and crashes to
 * the scene's GamePlay object. Collisions with "Collision" objects also spawn an effect at the
 * contact point and remove it after a delay. Several branches set the car's Rigidbody mass to 20,
 * and some write PlayerPrefs flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarGameplay : MonoBehaviour
{
    public GameObject partical_prefab;
    public GameObject partical_prefab2;
    bool ispartical;
    bool ispartical2;
    GameObject particalobject;
    GameObject particalobject2;
    GamePlay player_State;

    private bool carActive;
    private bool carDown;
    void Start()
    {
        // The lookup runs once, so a GamePlay created later is never seen by the handlers below.
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
        ispartical = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Coin")
        {
            // Turning the coin's collider off keeps it from triggering again during the half
            // second before it is destroyed.
            collider.enabled = false;
            collider.gameObject.GetComponent<Rigidbody>().useGravity = true;
            // ForceMode.Acceleration ignores the coin's mass, so every coin gets the same upward
            // push.
            collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * 300, ForceMode.Acceleration);
            player_State.coinCollected();
            Destroy(collider.gameObject, .5f);
        }
        if (collider.gameObject.tag == "Enemy")
        {
            // The enemy is hidden and its BoxCollider disabled rather than destroyed, so
            // checkPoint fires once per enemy.
            collider.gameObject.GetComponent<Renderer>().enabled = false;
            collider.gameObject.GetComponent<BoxCollider>().enabled = false;
            player_State.checkPoint();
        }

        // This chain is separate from the coin and enemy checks, so "parking" and "runway2" are
        // tested only when the tag is not "Collision".
        if (collider.gameObject.tag == "Collision")
        {
            Handheld.Vibrate();

            StartCoroutine(player_State.collisioneffect());
            StartCoroutine(Enemy());
        }
       else if (collider.gameObject.tag == "parking")
        {
            GetComponent<Rigidbody>().mass = 20;
        }
        else if (collider.gameObject.tag == "runway2")
        {
            Debug.Log(PlayerPrefs.GetInt("crashed"));
            // GetInt returns 0 for a missing key, so the crash effect also runs when "crashed" was
            // never set.
            if (PlayerPrefs.GetInt("crashed") == 0)
            {
                GetComponent<Rigidbody>().mass = 20;
                StartCoroutine(player_State.collisioneffect());
            }
            
        }
        if(collider.gameObject.tag == "Takeoff")
        {
            if (GamePlay.GameStart)
            {
                Debug.Log("levelFaild");
                PlayerPrefs.SetInt("takeoff", 1);
            }
        }


    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.name);
        if (collision.gameObject.tag == "Collision")
        {
            foreach (var contact in collision.contacts)
            {
                // Only the first contact point spawns an effect, and the reset further down lets
                // the next collision spawn one again.
                if (ispartical == false)
                {
                    // Keeps the spawned effect so killNow can destroy it two seconds later.
                    particalobject = (GameObject)Instantiate(partical_prefab, contact.point, Quaternion.identity);
                    killSelf(2f);
                    ispartical = true;
                }
            }


            Handheld.Vibrate();
            StartCoroutine(player_State.collisioneffect());
            GetComponent<Rigidbody>().mass = 20;
            ispartical = false;
            StartCoroutine(Enemy());
        }


        else if (collision.gameObject.tag == "runway")
        {
            // Runway contacts before the game starts leave the mass and crash state unchanged.
            if (!GamePlay.GameStart)
                return;

            GetComponent<Rigidbody>().mass = 20;
            Debug.Log(collision.relativeVelocity.magnitude);
            // For example, a relative speed of 150 triggers the crash effect, while 140 does not.
            if (collision.relativeVelocity.magnitude > 140)
            {
                Debug.Log("levelFaild");
                StartCoroutine(player_State.collisioneffect());
                
            }

        }

    }


    public void killSelf(float timeKill)
    {
        StartCoroutine(killNow(timeKill));
    }
    public IEnumerator Enemy()
    {
        yield return new WaitForSeconds(.5f);
    }
    /// <summary>
    /// Destroys the effect particalobject holds when the delay starts.
    /// </summary>
    public IEnumerator killNow(float timeKill)
    {
        GameObject effect = particalobject;
        yield return new WaitForSeconds(timeKill);
        Destroy(effect);
        yield return new WaitForSeconds(.5f);
    }
}
