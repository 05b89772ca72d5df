/*
 * Stores Unity's persistent data path plus a trailing slash in AppPath, ready for file names.
 */
using System.IO;
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory(ActionCategory.File)] 
public class GetPersistentDataPath : FsmStateAction
{
	public FsmString AppPath;
	
	public override void OnEnter() 
	{
		
		AppPath.Value = Application.persistentDataPath + "/";
		Finish();
	}
}
