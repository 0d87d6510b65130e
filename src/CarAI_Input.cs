/*
 * On start, writes this object's AI tuning values as one '|'-separated line to a text file under
 * the project's Resources folder. The file is named by the static checkpoint IDs. The old file is
 * deleted first, so CreateFile normally takes the create branch and the file ends up holding a
 * single line.
 */
using System.Globalization;
using UnityEngine;

public class CarAI_Input : MonoBehaviour {

	public static int Big_Checkpoint_ID;
	public static int Small_Checkpoint_ID;

	public int AIType;
	public float GOTime;
	public float BigSpeed;
public float SmallSpeed;
	public float CarAISpeed;
	public float GoSpeed;
	// Use this for initialization
	void Start () {
		string s1 = Application.dataPath+"/Resources/";
		DeleteFile (s1, "NPCAI" + Big_Checkpoint_ID + "_" + Small_Checkpoint_ID + ".txt");

		// InvariantCulture keeps '.' as the decimal separator whatever the device locale is.
		string s = ""+AIType+"|"+GOTime.ToString(CultureInfo.InvariantCulture)+"|"+BigSpeed.ToString(CultureInfo.InvariantCulture)+"|"+SmallSpeed.ToString(CultureInfo.InvariantCulture)+"|"+CarAISpeed.ToString(CultureInfo.InvariantCulture)+"|"+GoSpeed.ToString(CultureInfo.InvariantCulture)+"";
		CreateFile (s1 , "NPCAI"+Big_Checkpoint_ID + "_" + Small_Checkpoint_ID + ".txt",s);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void DeleteFile(string path,string name)
	{
		System.IO.File.Delete(path+"//"+name);
	}
	void CreateFile(string path,string name,string info)
	{
		System.IO.StreamWriter sw;
		System.IO.FileInfo t = new System.IO.FileInfo(path+"/"+name);
		
		if(!t.Exists)
		{
			sw = t.CreateText();
		}
		else
		{
			// An existing file is appended to, so the file only grows when the earlier delete did
			// not remove it.
			sw = t.AppendText();
		}
		sw.WriteLine(info);//以行的形式写入信息
		sw.Close();
		
		sw.Dispose();
	}
}
