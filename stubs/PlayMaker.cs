// Stand-in for PlayMaker (HutongGames.PlayMaker), the FSM host that runs the game's actions: the action base,
// the FSM's events and variables, and the editor attributes. The host runs a state: sets Fsm, calls OnEnter,
// OnUpdate each frame until Finished, then OnExit.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Audio, File, Texture }

	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category) { }
		public ActionCategoryAttribute(string category) { }
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}

	public sealed class RequiredFieldAttribute : Attribute { }

	public sealed class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type) { }
	}

	public sealed class HasFloatSliderAttribute : Attribute
	{
		public HasFloatSliderAttribute(float min, float max) { }
	}

	public class FsmEvent
	{
		public readonly string Name;
		public FsmEvent(string name) { Name = name; }
	}

	public class Fsm
	{
		/// <summary>The events sent, in order, for the host to read.</summary>
		public readonly List<FsmEvent> Events = new List<FsmEvent>();

		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
				Events.Add(fsmEvent);
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm;
		public bool Finished { get; private set; }

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }
		public void Finish() => Finished = true;
	}

	public class FsmString { public string Value; }

	public class FsmFloat
	{
		public float Value;
		public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
	}

	public class FsmGameObject { public GameObject Value; }

	public class FsmTexture { public Texture Value; }
}
