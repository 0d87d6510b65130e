using UnityEngine;

public class GoldLookAtMoveCar : MonoBehaviour {

	public bool isMove;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(isMove){
		
			transform.position = Vector3.MoveTowards(transform.position,CarPlayer.MyPlayerObj.position,Time.deltaTime*100);
		
		}
	
	}
}
