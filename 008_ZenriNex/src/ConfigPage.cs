/*
 * Describes one configuration page built around a control, with its title, message, layout hints,
 * mandatory flag, default value and value property name; validation is left to subscribers of
 * ValidateEvent.
 */
namespace ZenriNex {
	using System.Windows.Forms;

	public class ConfigPage {
		public string Title;
		public string Message;

		public int Width = -1;
		public bool FillHeight = false;
		public bool Mandatory = false;
		public Control Ctl;
		public object Default;
		public string ValueProperty;

		public virtual void Initialize() {
		}

		public delegate void ValidateEventHandler(object ctl, ref bool validated, ref string validatedMessage);

		public event ValidateEventHandler ValidateEvent;

		/// <summary>
		/// Handlers receive Ctl as the sender; with no subscribers, validated and validatedMessage
		/// keep whatever the caller passed in.
		/// </summary>
		public virtual void Validate(ref bool validated, ref string validatedMessage) {
			if (ValidateEvent != null) 
				ValidateEvent(Ctl, ref validated, ref validatedMessage);
		}
	}
}
