/*
 * Scrolls the camera along local Z in response to vertical touch drags, except while the level
 * view is open. Each drag step sets the speed to 1600 and sets a direction. The speed then decays,
 * and the camera snaps to StartPos or EndPos when it passes them.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public Vector3 StartPos;
	public Vector3 EndPos;
	public Vector3 MousePos;
	public float MoveSpeed;
	public int fangxiang;//  1 向下移动   2  向上移动
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (UIManager.m_Instance.m_UILeveView.gameObject.activeSelf) {
			return ;
				}
		if (Input.touchCount > 0) {
			Touch touch1 = Input.GetTouch(0);
			if(touch1.phase == TouchPhase.Began)
			{
				MousePos=Input.mousePosition;
			
			}
			if(touch1.phase==TouchPhase.Moved){
				if(touch1.position.y>MousePos.y){
					if(fangxiang==2){
						MoveSpeed=0;
					}
				MousePos=new Vector3(touch1.position.x,touch1.position.y,0);
					MoveSpeed=1600;
					fangxiang=1; 
				
				}else if(touch1.position.y<MousePos.y){
					if(fangxiang==1){
						MoveSpeed=0;
					}
					MousePos=new Vector3(touch1.position.x,touch1.position.y,0);
					MoveSpeed=1600;
					fangxiang=2;
					 
						  
				}
			}
		}

		if (fangxiang == 1) {
			if(transform.localPosition.z<StartPos.z){
				transform.localPosition+=Vector3.forward*Time.deltaTime*MoveSpeed;
			}else{
				// This assigns the whole vector, so x and y are reset to StartPos as well.
				transform.localPosition=StartPos;
			}
		} else if (fangxiang == 2) {
			if(transform.localPosition.z>EndPos.z){
				transform.localPosition+=-Vector3.forward*Time.deltaTime*MoveSpeed;
			}else{
				transform.localPosition=EndPos;
			}
		}

		// At 60 fps the speed drops by about 26.7 each frame, reaching zero after roughly a
		// second. The direction then resets to 0, so the camera stays still until the next drag.
		if (MoveSpeed > 0) {
			MoveSpeed -=Time.deltaTime*1600;
		} else {
			fangxiang=0;
			MoveSpeed=0;
				}
	}
}
