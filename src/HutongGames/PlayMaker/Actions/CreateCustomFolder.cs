/*
 * Makes sure a VapourSave folder exists under the game's data path and outputs its path, with a
 * trailing slash, to FolderHolder.
 */
using UnityEngine;
using System.IO;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.File)]
    [Tooltip("Saves a Screenshot to the Game's custom MyDocuments folder. TIP: Can be useful for automated testing and debugging.")]
    public class CreateCustomFolder : FsmStateAction
    {
		[RequiredField]
		public FsmString FolderHolder;
        public override void OnEnter()
        {
			string VapourSaveFolder= Application.dataPath + "/VapourSave/"; 
			
			// The path is output before the existence check, so FolderHolder is set on both
			// branches.
			FolderHolder.Value = VapourSaveFolder;
			if(Directory.Exists(VapourSaveFolder))
			{
				Finish();
				return;
			}
			Directory.CreateDirectory(VapourSaveFolder);
			Finish();
			
        }
		
    }
}
