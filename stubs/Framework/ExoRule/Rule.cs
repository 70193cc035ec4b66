// Stand-in for the maker's rule engine (ExoRule): rules that business objects declare as static fields.
using System;

namespace ExoRule
{
	public enum RuleInvocationType { OnModify, BeforeBusinessOperation }

	/// <summary>What business objects run of a rule, whatever its type.</summary>
	internal interface IRule
	{
		RuleInvocationType InvocationType { get; }
		string[] Predicates { get; }
		void Run(object target);
	}

	/// <summary>Runs an action on an object when one of the predicate properties changes, or before the object is committed.</summary>
	public class Rule<T> : IRule
	{
		readonly Action<T> action;

		public Rule(RuleInvocationType invocationType, string[] predicates, Action<T> action)
		{
			InvocationType = invocationType;
			Predicates = predicates ?? new string[0];
			this.action = action;
		}

		public RuleInvocationType InvocationType { get; private set; }
		public string[] Predicates { get; private set; }
		void IRule.Run(object target) { action((T)target); }
	}

	/// <summary>An event raised on a root object, answered by <see cref="OnInvoke"/>.</summary>
	public abstract class Event<TEvent, TRoot> where TEvent : Event<TEvent, TRoot>
	{
		protected abstract void OnInvoke(TRoot root);
	}
}
