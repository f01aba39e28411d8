/*
 * Four values: Save, Load, TypeExport and Print alias Import, Export, Export and Report.
 */
namespace ZenriNex
{
	public enum ImportExportType { Import = 0, Export = 1, Sync = 2, Report = 3, Save = Import, Load = Export, TypeExport = Export, Print = Report };
}
