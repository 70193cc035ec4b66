// Stand-in for the maker's graph framework (ExoGraph, ExoGraph.Injection, OBSAVEL.Exo): the graph instance that aspects attach to an object.
using System;
using PostSharp.Laos;

namespace ExoGraph
{
	/// <summary>The graph's view of one object.</summary>
	[Serializable]
	public class GraphInstance
	{
	}
}

namespace ExoGraph.Injection
{
	public interface IGraphInstance
	{
		GraphInstance Instance { get; }
	}

	public class InjectionGraphTypeProvider
	{
		public class InjectionGraphType
		{
			/// <summary>The aspect that gives an object its <see cref="IGraphInstance"/>.</summary>
			[Serializable]
			public class InstanceAspect : ICompositionAspect
			{
				public object CreateImplementationObject(InstanceBoundLaosEventArgs eventArgs) { return new Implementation(new GraphInstance()); }

				[Serializable]
				class Implementation : IGraphInstance
				{
					readonly GraphInstance instance;
					public Implementation(GraphInstance instance) { this.instance = instance; }
					public GraphInstance Instance { get { return instance; } }
				}
			}
		}
	}
}

namespace OBSAVEL.Exo
{
	public static class BusinessObjectGraphTypeProvider
	{
		/// <summary>Gives a cloned object a graph instance of its own by running its aspect initialization again.</summary>
		public static void FixGraphInstance(object instance)
		{
			System.Reflection.MethodInfo initialize = instance.GetType().GetMethod("InitializeAspects", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			if (initialize != null) initialize.Invoke(instance, null);
		}
	}
}
