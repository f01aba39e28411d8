/*
 * Kinds of method, numbered 0 to 23 with no gaps and no aliases. They range from actions, queries
 * and calculators through data sources, reports and forms to controls, servers and handlers.
 */
namespace ZenriNex
{
	/// <summary>
	/// Summary description for DbfMethodTypes.
	/// </summary>
	public enum DbfMethodTypes
	{
		Action = 0,
		Query = 1,
		Preparer = 2,
		Layout = 3,
		Calculator = 4,
		Verb = 5,
		ExternalDataSource = 6,
        GenericDataService = 7,
		PreSubmit = 8,
		InLine = 9,
		Report = 10,
		ActionBar = 11,
		Operation = 12,
		Generator = 13,
		CodeGen = 14,
		InitializeNonpersistent = 15,
		Procedure = 16,
		UserControl = 17,
		WinUserControl = 18,
		WinForm = 19,
		Form = 20,
		CFunction = 21,
		Server = 22,
		Handler = 23
	}	
}
