using UnityEngine;
using System.Collections;

public class ScreenShot : MonoBehaviour {

	int count = 0;
	private void Update()
	{
		if (Input.GetKeyDown("k"))
		{
			StartCoroutine(ScreenshotEncode());
		}
	}

	/// <summary>
	/// ReadPixels runs only after WaitForEndOfFrame, so the frame is fully rendered.
	/// </summary>
	IEnumerator ScreenshotEncode()
	{
		// wait for graphics to render
		yield return new WaitForEndOfFrame();


		// create a texture to pass to encoding
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		//put buffer into texture
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		texture.Apply();

		//wait for frame to finish
		yield return 0;

		// create a file and write the endoded image into it
		byte[] bytes = texture.EncodeToPNG();
		System.IO.File.WriteAllBytes(Application.dataPath + "/Desktop/testscreen-" + count + ".png", bytes);
		// count starts at 0 on every run, so later runs reuse the same file names.
		count++;

		// Textures are not garbage collected, so each capture frees its own.
		Object.DestroyObject(texture);

	}
}
