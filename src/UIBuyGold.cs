using UnityEngine;

public class UIBuyGold : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
    }
}
