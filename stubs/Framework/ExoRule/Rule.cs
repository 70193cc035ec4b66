// Stand-in for the maker's rule engine (ExoRule): rules that business objects declare as static fields.
using System;

namespace ExoRule
{
	public enum RuleInvocationType { OnModify, BeforeBusinessOperation }

	/// <summary>Runs an action on an object when one of the predicate properties changes, or before the object is committed.</summary>
	public class Rule<T>
	{
		public Rule(RuleInvocationType invocationType, string[] predicates, Action<T> action)
		{
			InvocationType = invocationType;
			Predicates = predicates;
			Action = action;
		}

		public RuleInvocationType InvocationType { get; private set; }
		public string[] Predicates { get; private set; }
		public Action<T> Action { get; private set; }
	}

	/// <summary>An event raised on a root object, answered by <see cref="OnInvoke"/>.</summary>
	public abstract class Event<TEvent, TRoot> where TEvent : Event<TEvent, TRoot>
	{
		public void Invoke(TRoot root) { OnInvoke(root); }
		protected abstract void OnInvoke(TRoot root);
	}
}
