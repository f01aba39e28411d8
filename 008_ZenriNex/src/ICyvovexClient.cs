/*
 * Three client contracts: a callback for load completion that receives the host, a close
 * notification with suspend and resume, and a plugin manager. The manager adds, removes, titles,
 * configures and starts add-ins identified by cookie objects, and can undo and redo.
 */
using calrora;
using Radeo.Utilities;

namespace ZenriNex
{
	public interface ICeliumClient
	{		
		void OnLoadComplete(IQueryEngineHost ws);			
	}

	public interface ICeliumCloseNotification
	{
		void Close(bool forceClose);
		void SuspendOperations(string reason);
		void ResumeOperations();
	}

	public interface ICeliumPlugin
	{
		object AddNew();
		object Remove(object cookie);
		string GetTitle(object cookie);
		void Configure(object cookie);
		
		object[] GetInstalledAddIns();
		void StartPlugin(object cookie);
		
		void UndoChanges();
		void RedoChanges();
	}
}
