/*
 * Picks the gameplay map for the current mode, additively loads the scene named GAMEPLAYER plus
 * the map number, and turns on the matching sky. MapID is static so other scripts can read the
 * chosen map.
 */
using UnityEngine;

public class MapsManager : MonoBehaviour {

    public GameObject[] Skys;
    public static int MapID;
    public int GameModel; //0 无尽模式  1  剧情模式
	// Use this for initialization
	void Awake () {

        if (GameModel == 0)
        {
            // Random.Range with ints excludes the upper bound, so with four skies MapID is 1 to 4
            // and Skys[MapID - 1] stays in range.
            MapID = Random.Range(1, Skys.Length + 1);
            string SceneName = "GAMEPLAYER" + MapID;
            Application.LoadLevelAdditive(SceneName);
            Skys[MapID - 1].SetActive(true);
        }
        else if (GameModel == 1)
        {
            MapID = SetCheckpointInit1.Big_Checkpoint_ID;
            string SceneName = "GAMEPLAYER" + MapID;
            Application.LoadLevelAdditive(SceneName);
            Skys[MapID - 1].SetActive(true);
        }
        else if (GameModel == 2)
        {
            MapID = 1;
            string SceneName = "GAMEPLAYER" + MapID;
            Application.LoadLevelAdditive(SceneName);
            Skys[0].SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
