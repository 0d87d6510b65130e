/*
 * Reads and writes text files. Start shows the "FileName" text resource in a UI label. The addwww
 * coroutine loads FileName.txt from StreamingAssets into result, which OnGUI draws every GUI pass.
 * The helper methods create or append to, read line by line, and delete files.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;  
using System;  
using UnityEngine;  
  
public class  Text  : MonoBehaviour {  
  
    public string result=string.Empty;

	ArrayList infoall;

    public GUISkin skin;
	public UILabel uil;
    IEnumerator addwww()
    {
        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/FileName.txt");
        yield return www;
        result = www.text;
    }
    void Start()  
    {

		var asset = (TextAsset)Resources.Load("FileName");
		uil.text = asset.text;
    }  
    void CreateFile(string path, string name, string info)  
    {  
        StreamWriter sw;  
        // If the file is missing it is created, otherwise it is appended to. Either way, info is
        // written as one new line and the writer is closed.
        FileInfo file = new FileInfo(path+"/"+name);  
        if (!file.Exists)  
        {  
            sw = file.CreateText();  
        }  
        else  
        {  
            sw = file.AppendText();  
        }  
        sw.WriteLine(info);  
        sw.Close();  
        sw.Dispose();  
    }  
    /// <summary>
    /// Returns every line in file order, or null if the file cannot be opened. Callers must check
    /// for null.
    /// </summary>
    ArrayList LoadFile(string path, string name)  
    {  
        StreamReader sr = null;  
        try  
        {  
            sr = File.OpenText(path + "//" + name);  
        }  
        catch (Exception)  
        {  
            return null;  
        }  
        string line;  
        ArrayList arrlist = new ArrayList();  
        // ReadLine returns null at the end of the file, which ends the loop. An empty file gives
        // an empty list.
        while ((line = sr.ReadLine()) != null)  
        {  
            arrlist.Add(line);  
        }  
        sr.Close();  
        sr.Dispose();  
      
		 return arrlist;  
        
    }              
  
    void DeleteFile(string path, string name)  
    {  
        // File.Delete does not throw when the file does not exist.
        File.Delete(path + "//" + name);  
    }  

    void OnGUI()
    {
		GUILayout.Label(result);
    }
}
