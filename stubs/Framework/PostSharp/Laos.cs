// Stand-in for the aspect weaver's runtime (PostSharp.Laos): the composition types that hand-expanded aspect code calls.
using System;

namespace PostSharp.Laos
{
	/// <summary>A token that only the object that made it can present.</summary>
	[Serializable]
	public struct InstanceCredentials
	{
		Guid token;
		public static InstanceCredentials MakeNew() { return new InstanceCredentials { token = Guid.NewGuid() }; }
		public void AssertEquals(InstanceCredentials other) { if (token != other.token) throw new System.Security.SecurityException("Invalid instance credentials."); }
	}

	public interface IComposed<T>
	{
		T GetImplementation(InstanceCredentials credentials);
		void SetImplementation(InstanceCredentials credentials, T implementation);
	}

	public class InstanceBoundLaosEventArgs : EventArgs
	{
		public InstanceBoundLaosEventArgs(object instance) { Instance = instance; }
		public object Instance { get; private set; }
		public InstanceCredentials InstanceCredentials { get; set; }
	}

	public interface ICompositionAspect
	{
		object CreateImplementationObject(InstanceBoundLaosEventArgs eventArgs);
	}
}

namespace PostSharp.Extensibility { static class Namespace { } }
