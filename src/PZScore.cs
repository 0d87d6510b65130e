using UnityEngine;

public class PZScore : MonoBehaviour {

    public UILabel ScoreLB;	// Use this for initialization
 
	void Start () {
        GameObject.Destroy(this.gameObject, 0.5f);
	}

    public void SetPos(Vector3 ve)
    {
        ScoreLB.transform.position = ve;
    }

    public void SetlocalPos(Vector3 ve)
    {
        ScoreLB.transform.localPosition = ve;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
