namespace ZenriNex
{
	/// <summary>
	/// Summary description for IBusinessEvent.
	/// </summary>
	public interface IBusinessEvent 
	{        
		/// <summary>
		/// A named event with typed input that rules can react to.
		/// </summary>
		string							Name	{get;}
		bool							DragDropEvent	{get;}
		Schema.ComplexType				Input	{get;}
		bool Editable	{get;}
		object							TransientRulesTag {get; set;}
	}
}
