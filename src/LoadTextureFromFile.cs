/*
 * PlayMaker texture action that, on entering its state, reads the image file at
 * ScreenshotPathLoad, decodes it into a new texture, stores that in ScreenshotHolder and finishes
 * at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.IO;

[ActionCategory(ActionCategory.Texture)]
public class LoadTextureFromFile: FsmStateAction
{	
	public FsmString ScreenshotPathLoad;
	public FsmTexture ScreenshotHolder;
	private string ImagePath;
	private Texture2D ScreenshotRelay;

	public override void OnEnter()
	{
		ImagePath = ScreenshotPathLoad.Value;
		byte[] ImageData = File.ReadAllBytes(ImagePath);
		// The 1x1 size is only a starting size, because LoadImage resizes the texture to the
		// decoded image's dimensions.
		ScreenshotRelay = new Texture2D(1, 1);
		ScreenshotRelay.LoadImage(ImageData);
		ScreenshotHolder.Value = ScreenshotRelay;
		Finish();
	}
}
