/*
 * Contracts for objects offering editors for object and user properties, each with a settable
 * cloned properties object.
 */
namespace ObleRen {
	public interface IEnvProperties {
		bool HasObjectEditor { get; }
		void EditObjectProperties();
		object ClonedObjectProperties { get; set; }
	}

	public interface IEnvUserProperties {
		bool HasUserEditor { get; }
		void EditUserProperties();
		object ClonedUserProperties { get; set; }
	}
}
