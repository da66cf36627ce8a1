/*
 * Sets the body's center of mass from center's local position and adds an extra downward force
 * each physics step while awake.
 */
using UnityEngine;

public class SetMassCenter : MonoBehaviour
{
    public Transform center;
    void Start()
    {
        GetComponent<Rigidbody>().Sleep();
        GetComponent<Rigidbody>().centerOfMass = center.localPosition;
    }

    void FixedUpdate()
    {
        if (!GetComponent<Rigidbody>().IsSleeping())
            GetComponent<Rigidbody>().AddForce(new Vector3(0, -5, 0));
    }
}
