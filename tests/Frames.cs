using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Every test starts from an empty world on the engine stand-in.
	public abstract class Frames : IDisposable
	{
		protected Frames()
		{
			Host.Reset();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		protected static GameObject Make(string name, params Type[] scripts)
		{
			return Host.CreateObject(name, scripts);
		}
	}
}
