using UnityEngine;
using System.Collections;
using System.IO;

public class AsyncImageDownload : MonoBehaviour
{
		// Use this for initialization  
		void Start ()
		{
		StartCoroutine (CaptureScreenshot2 ());
		}

		IEnumerator SaveImage ()
		{
		Rect rect = new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1f, Screen.height * 1f); 
		Texture2D screenShot = new Texture2D ((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);

		screenShot.Apply ();  
		byte[] imageBytes = screenShot.EncodeToPNG ();
		File.WriteAllBytes (Application.dataPath  + "/image.png", imageBytes);  
		yield return new WaitForEndOfFrame ();  
		}


	IEnumerator CaptureScreenshot2 ()
	{
		// We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame ();

		// Create a texture the size of the screen, RGB24 format
		Rect rect = new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1f, Screen.height * 1f); 
		Texture2D screenShot = new Texture2D ((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);

		screenShot.ReadPixels(rect,0, 0	);
		screenShot.Apply();

		// Encode texture into PNG
		byte[] bytes = screenShot.EncodeToPNG();

		string filename = Application.persistentDataPath + "/Screenshot.png";
		File.WriteAllBytes(filename, bytes);

		Debug.Log(string.Format("截屏了一张图片: {0}", filename));
	}
}
