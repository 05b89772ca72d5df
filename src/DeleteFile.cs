/*
 * Deletes the file at the given path if it exists, then finishes.
 */
using System.IO;
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory(ActionCategory.File)] 
public class DeleteFile : FsmStateAction
{
	public FsmString PathOfFile;
	private string FileToDelete;
	
	public override void OnEnter() 
	{
		FileToDelete = PathOfFile.Value;
		// A missing file is not an error, and the state still finishes.
		if(File.Exists(FileToDelete))
		{
			File.Delete(FileToDelete);
			Finish();
		}
		else
			Finish();
	}
}
