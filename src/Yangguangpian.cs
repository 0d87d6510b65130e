/*
 * Spins the object about its local z axis at speed degrees per second.
 */
using UnityEngine;

public class Yangguangpian : MonoBehaviour {

    public float speed = 10f;
	
    void Start () {
	
	}
	
	void Update () {

        transform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
