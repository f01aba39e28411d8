/*
 * Contract for an add-in that is initialized with the host, can be started and stopped, and may be
 * editable.
 */
namespace Cyvovex.AddIns
{
	public interface ISystemPlugin
	{
		void Initialize(ZenriNex.IQueryEngineHost host);
		void Start();
		void Stop();
		void Edit();
		string Title					{ get; }
		bool SupportsEdit				{ get; }
	}
}
