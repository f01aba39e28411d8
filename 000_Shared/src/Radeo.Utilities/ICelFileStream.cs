using System.IO;

namespace Radeo.Utilities
{
	/// <summary>File content that can be read and written in pieces.</summary>
	public interface ICelFileStream
	{
		string SuggestedName { get; }
		string ContentType { get; }
		Stream FileStream { get; }
		byte[] GetData(int maxSize, ref long position);
		void SetData(ref long position, byte[] data);
	}
}
