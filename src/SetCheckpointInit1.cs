/*
 * Does the same layout load, but takes the chapter and level IDs from static fields set elsewhere
 * and places props 0.2 units above the ground. The level settlement later reads these same static
 * IDs to save stars and progress.
 */
using System.Globalization;
using UnityEngine;

//实例化特效
public class SetCheckpointInit1 : MonoBehaviour {

	public GameObject[] PropObj;
	/// <summary>
	/// These statics stay set across scene loads, so they must be assigned before this component's
	/// Start runs.
	/// </summary>
	public static int Big_Checkpoint_ID = 0;
	public static int Small_Checkpoint_ID = 0;
	
	void Start () 
	{
		string path=Application.dataPath+"/Resources/";
		TextAsset text = (TextAsset)Resources.Load("GuanKa"+Big_Checkpoint_ID+"_"+Small_Checkpoint_ID);
		string[] Splittext = text.text.Split('|');
		for(int i=0;i<Splittext.Length;i++)
		{
			string[] PropIDSplittext = Splittext[i].Split(',');
			// Each record reads "index,x,z". The index must be inside PropObj, and a trailing '|'
			// gives an empty record that int.Parse rejects.
			int PropID = int.Parse(PropIDSplittext[0]);
			float PropposX = float.Parse(PropIDSplittext[1], CultureInfo.InvariantCulture);
			float PropposZ = float.Parse(PropIDSplittext[2], CultureInfo.InvariantCulture);
			Vector3 pos = new Vector3(PropposX,0.2f,PropposZ);
			Instantiate(PropObj[PropID],pos,PropObj[PropID].transform.rotation);
		}
	}

	void Update () 
	{
	}
}
