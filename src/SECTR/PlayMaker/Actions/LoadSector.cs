/*
 * Loads or unloads a sector's chunk through reference counting, and keeps the state running until
 * the chunk reports the requested state. OnEnter adds or removes one reference, and OnUpdate polls
 * IsLoaded or IsUnloaded each frame, finishing on a match. OnExit releases the reference taken on
 * entry when unloadOnExit is set, so load requests stay paired.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SECTR;

namespace SECTR.PlayMaker.Actions
{
	/// <summary>
	/// A PlayMaker FSM action that loads or unloads a SECTR Sector.
	/// </summary>
	[ActionCategory("SECTR")]
	[Tooltip("Loads or unloads the specified Sector.")]
	public class LoadSector : FsmStateAction
	{
		[Tooltip("The Sector to (un)load.")]
		public SECTR_Sector sector;
		[Tooltip("Loads the sector when set to true, unloads when set to false.")]
		public bool load = true;
		[Tooltip("Unloads the Sector on Exit. Only valid when load is true.")]
		public bool unloadOnExit = true;

		public override void Reset()
		{
			sector = null;
			load = true;
			unloadOnExit = true;
		}
		
		public override void OnEnter()
		{
			if(sector)
			{
				SECTR_Chunk chunk = sector.GetComponent<SECTR_Chunk>();
				if(chunk)
				{
					if(load)
					{
						chunk.AddReference();
					}
					else
					{
						chunk.RemoveReference();
					}
				}
			}
		}

		public override void OnUpdate()
		{
			// With no sector or no chunk component there is nothing to wait for, so the action
			// finishes on its first update.
			bool done = true;
			if(sector)
			{
				SECTR_Chunk chunk = sector.GetComponent<SECTR_Chunk>();
				if(chunk)
				{
					if(load)
					{
						done = chunk.IsLoaded();
					}
					else
					{
						done = chunk.IsUnloaded();
					}
				}
			}
			if(done)
			{
				Finish();
			}
		}

		public override void OnExit()
		{
			if(sector)
			{
				SECTR_Chunk chunk = sector.GetComponent<SECTR_Chunk>();
				// Only a reference this action added is released. With load false no reference was
				// added on entry, so none is removed here.
				if(chunk && load && unloadOnExit)
				{
					chunk.RemoveReference();
				}
			}
		}
	}
}
