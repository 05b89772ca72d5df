/*
 * Checks whether the path names an existing file, fires the matching event, and finishes on entry.
 */
using System.IO;
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory(ActionCategory.File)] 
public class FileExistsTest : FsmStateAction
{
	public FsmString FilePath;
	private string FilePathRelay;
	public FsmEvent Exists;
	public FsmEvent DoesntExist;
	
	/// <summary>
	/// Clears every field, so both events stay unset until configured.
	/// </summary>
	public override void Reset()
	{
		FilePath = null;
		FilePathRelay = null;
		Exists = null;
		DoesntExist = null;
	}
	
	public override void OnEnter() 
	{
		FilePathRelay = FilePath.Value;
		
		Fsm.Event(File.Exists(FilePathRelay) ? Exists : DoesntExist);
		
		Finish();
	}
}
