/*
 * Makes a physics box react to its first hit by a Player-tagged object. It plays a sound and
 * schedules its own destruction after five seconds, and if addForce is set it launches itself
 * upward with a spin scaled by powerScale.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class HitedBox : MonoBehaviour
{
    private bool hasDestroy = false;
    public bool isWakeWhenShow = false;
    public bool addForce = false;
    public string soundName = "Crash";
    public float powerScale = 50f;
    void Start()
    {
        gameObject.name = "good";
        // The body starts asleep and, with isWakeWhenShow, is woken when a camera first renders
        // it.
        GetComponent<Rigidbody>().Sleep();
    }

    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (hasDestroy) return;
        if (collision.gameObject.tag == "Player")
        {
            MasterAudio.PlaySound(soundName);
            Destroy(gameObject, 5f);
            hasDestroy = true;
            if (addForce)
            {
                // powerScale is a float, so these ranges are inclusive: with powerScale 50 the
                // upward impulse is 1000..1500 and each torque axis is 2500..5000, while the zero
                // ranges give 0.
                GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0, 0), Random.Range(20 * powerScale, 30 * powerScale), Random.Range(0, 0)), ForceMode.Impulse);
                GetComponent<Rigidbody>().maxAngularVelocity = 100;
                GetComponent<Rigidbody>().drag = 0.6f;
                GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(50 * powerScale, 100 * powerScale), Random.Range(50 * powerScale, 100 * powerScale), Random.Range(50 * powerScale, 100 * powerScale)), ForceMode.Impulse);
            }
        }
    }

    void OnBecameVisible()
    {
        if (isWakeWhenShow)
        {
            this.GetComponent<Rigidbody>().WakeUp();
        }
    }
}
