using System;

namespace AppSharp.XAML
{
	/// <summary>An object told by the Compiler when it and its children have been read.</summary>
	public interface IXAMLItem
	{
		void FinishedSetup(IServiceProvider host);
	}
}
