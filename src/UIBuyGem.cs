using UnityEngine;

public class UIBuyGem : MonoBehaviour {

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
