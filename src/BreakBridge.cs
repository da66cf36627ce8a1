/*
 * Breaks a bridge the first time a player touches it: the pieces shake for breakTime seconds, then
 * Breaked hands them to physics with random pushes and spins, and three seconds later the whole
 * object is deactivated.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class BreakBridge : MonoBehaviour {

    bool hasTouched = false;
    public Transform[] bodys;
    public float breakTime = 2.0f;
    void Start()
    {
       
    }

    void OnTriggerEnter(Collider other)
    {
        // hasTouched keeps this to a single run.
        if (other.transform.root.gameObject.tag == "Player" && hasTouched == false)
        {
            for (int i = 0; i < bodys.Length; i++)
            {
                bodys[i].DOShakePosition(100, 0.1f, 3);
            }
            hasTouched = true;
            // Invoke finds methods by their name string, so renaming Breaked or SetAcitve silently
            // stops the break.
            Invoke("Breaked", breakTime);
            MasterAudio.PlaySound("RockStartBreak");
        }
    }

    void Breaked()
    {
        GetComponent<Collider>().isTrigger = true;
        gameObject.layer = 0;
        gameObject.tag = "Player";
        MasterAudio.PlaySound("RockBreaked");

        for (int i = 0; i < bodys.Length; i++)
        {
            bodys[i].DOKill();
            bodys[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Integer Random.Range excludes its max, so each push is -10..9 sideways and -10..-1
            // vertically, which is always downward.
            bodys[i].gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-10, 10), Random.Range(-10, 0), Random.Range(-10, 10)), ForceMode.Impulse);
            bodys[i].GetComponent<Rigidbody>().maxAngularVelocity = 100;
            bodys[i].GetComponent<Rigidbody>().drag = 0.6f;

            bodys[i].GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(30, 50), Random.Range(30, 50), Random.Range(30, 50)), ForceMode.Impulse);
        }
        Invoke("SetAcitve", 3);
    }

    void SetAcitve()
    {
        this.gameObject.SetActive(false);
    }
}
