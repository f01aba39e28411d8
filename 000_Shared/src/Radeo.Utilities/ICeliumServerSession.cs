using System.Collections.Generic;

namespace Radeo.Utilities
{
	/// <summary>A web session: messages wait here until the next page shows them.</summary>
	public interface ICeliumServerSession
	{
		List<string> Messages { get; }
	}
}
