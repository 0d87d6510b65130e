/*
 * Writes every object tagged guanka into a layout file, and the task type, victory requirement and
 * three grade targets into a second file, both named by the big and small checkpoint IDs. All of
 * this runs once in Awake, and the IDs are then copied into CarAI_Input statics.
 */
using System.Globalization;
using System.IO;
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public int Big_Checkpoint_ID;

	public int Small_Checkpoint_ID;

	public string TaskType;

	public int Victory_Ask;

	public int[] Grade_Target;

	private void Awake()
	{
		string layout = string.Empty;
		GameObject[] markers = GameObject.FindGameObjectsWithTag("guanka");
		// Each entry is Types,x,z, and entries are joined by |; for example, values A and B at
		// (3.2, 150) and (-3.2, 400) give A,3.2,150|B,-3.2,400. The y position is dropped.
		for (int i = 0; i < markers.Length; i++)
		{
			PorpType prop = markers[i].GetComponent<PorpType>();
			layout = layout + prop.Types;
			layout = layout + "," + markers[i].transform.position.x.ToString(CultureInfo.InvariantCulture);
			layout = layout + "," + markers[i].transform.position.z.ToString(CultureInfo.InvariantCulture);
			if (i != markers.Length - 1)
			{
				layout += "|";
			}
		}
		string path = Application.dataPath + "/Resources/";
		// Old files are removed first because CreateFile appends to a file that already exists.
		// The NPCAI file is deleted here but not rewritten.
		this.DeleteFile(path, "GuanKa" + this.Big_Checkpoint_ID + "_" + this.Small_Checkpoint_ID + ".txt");
		this.DeleteFile(path, "GuanKaOver" + this.Big_Checkpoint_ID + "_" + this.Small_Checkpoint_ID + ".txt");
		this.DeleteFile(path, "NPCAI" + this.Big_Checkpoint_ID + "_" + this.Small_Checkpoint_ID + ".txt");
		// Grade_Target must hold at least three values, or this line throws.
		string taskInfo = this.TaskType + "|" + this.Victory_Ask + "|" + this.Grade_Target[0] + "|" + this.Grade_Target[1] + "|" + this.Grade_Target[2];
		this.CreateFile(path, "GuanKa" + this.Big_Checkpoint_ID + "_" + this.Small_Checkpoint_ID + ".txt", layout);
		this.CreateFile(path, "GuanKaOver" + this.Big_Checkpoint_ID + "_" + this.Small_Checkpoint_ID + ".txt", taskInfo);
		CarAI_Input.Big_Checkpoint_ID = this.Big_Checkpoint_ID;
		CarAI_Input.Small_Checkpoint_ID = this.Small_Checkpoint_ID;
	}

	private void DeleteFile(string path, string name)
	{
		File.Delete(path + "//" + name);
	}

	private void CreateFile(string path, string name, string info)
	{
		StreamWriter streamWriter;
		FileInfo fileInfo = new FileInfo(path + "/" + name);
		if (!fileInfo.Exists)
		{
			streamWriter = fileInfo.CreateText();
		}
		else
		{
			streamWriter = fileInfo.AppendText();
		}
		streamWriter.WriteLine(info);
		streamWriter.Close();
		streamWriter.Dispose();
	}

	private void Update()
	{
	}
}
