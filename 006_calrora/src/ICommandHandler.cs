/*
 * Small contracts between controls: commands handled by name with a success flag and a message
 * returned through a ref string, list controls with clear, add and a selected item, controls
 * exposing one value, icon and text providers, and size limits.
 */
using System.Collections;

namespace calrora
{
	public interface ICommandHandler
	{
		Hashtable AcceptedCommands { get; }
		bool CanAcceptCommand(string command);
		bool ExecuteCommand(string command, ref string message, params object[] args);
	}


    public interface ListControl
    {
        System.Collections.IEnumerable Content { get;}
        void ItemsClear();
        void ItemsAdd(object v);
        object ContentSelectedItem { get; set;}
    }

    public interface IControlWithValue
    {
        object Value
        {
            get;
            set;
        }
    }

    public interface IconProvider
    {
        string GetImageID();
        string GetText();
    }

    public interface ISizeConstraint
    {
        int MinimumWidth { get; }
        int MinimumHeight { get; }
        int MaximumWidth { get; }
        int MaximumHeight { get; }
    }
}
