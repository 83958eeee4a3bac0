/*
 * Keeps every child rigidbody kinematic under the Animator until btnclick disables the Animator
 * and hands all of those rigidbodies to physics, so the figure collapses as a ragdoll.
 */
using UnityEngine;

public class ragdollscript : MonoBehaviour {

    public GameObject[] other;
    public Animator anm;
    // Use this for initialization
    void Start () {
        Rigidbody[] bones = gameObject.GetComponentsInChildren<Rigidbody>();
        // Replaces any Inspector-assigned anm with the first Animator found among the children.
        anm = gameObject.GetComponentInChildren<Animator>();
        for (int i = 0; i < bones.Length; i++)
        {
            bones[i].isKinematic = true;
        }
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void btnclick()
    {
        anm.enabled = false;
        Rigidbody[] bones = gameObject.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < bones.Length; i++)
        {
            bones[i].isKinematic = false;
        }
    }
}
