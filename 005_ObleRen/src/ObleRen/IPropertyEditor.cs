/*
 * Contract for a property editor exposing its selected object and parent editor.
 */
namespace ObleRen {
	public interface IPropertyEditor {
		object SelectedPropertyObject { get; }
		IPropertyEditor ParentPropertyEditor { get; }
	}
}
