/*
 * Same goal loader as TuiTuOver, but it reads level IDs from the SetCheckpointInit component on
 * the main camera and shows no UI. Its statics and Grade_Target are what A_推图结算1 grades against.
 */
using UnityEngine;

public class TuiTuOver1 : MonoBehaviour
{
    public int Big_Checkpoint_ID = 0;
    public int Small_Checkpoint_ID = 0;
    public static string TaskType;
    public static int Victory_Ask;
    public int[] Grade_Target;
    public static int BestResults;
    public int Type = 0;

    void Start()
    {
        Grade_Target = new int[3];
        // Type is forced to 0, so Camera.main must carry a SetCheckpointInit.
        Type = 0;
        if (Type == 0)
        {

            SetCheckpointInit setCheckpointInit = Camera.main.gameObject.GetComponent<SetCheckpointInit>();
            Big_Checkpoint_ID = setCheckpointInit.Big_Checkpoint_ID;
            Small_Checkpoint_ID = setCheckpointInit.Small_Checkpoint_ID;
        }
        else
        {
            Big_Checkpoint_ID = SetCheckpointInit1.Big_Checkpoint_ID;
            Small_Checkpoint_ID = SetCheckpointInit1.Small_Checkpoint_ID;
        }

        string GuanKaChuShi = Application.dataPath + "/Resources/";
        TextAsset textAsset = Resources.Load("GuanKaOver" + Big_Checkpoint_ID + "_" + Small_Checkpoint_ID) as TextAsset;
        // Example: "jinbi|100|50|200|300" gives TaskType "jinbi", Victory_Ask 100 and Grade_Target
        // 50, 200, 300.
        string[] word = textAsset.text.Split('|');


        TaskType = word[0];
        Victory_Ask = int.Parse(word[1]);
        Grade_Target[0] = int.Parse(word[2]);
        Grade_Target[1] = int.Parse(word[3]);
        Grade_Target[2] = int.Parse(word[4]);
        BestResults = int.Parse(word[4]);
    }

    private void OpenGun()
    {
        CarPlayer.InitCarPlayer().GunObj.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // Writes GameModel 1 every frame, overriding any other value by the next frame.
        CarPlayer.InitCarPlayer().GameModel = 1;
    }


}
