using UnityEngine;

public class PorpType : MonoBehaviour {
    public int Types;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
