/*
 * Contracts for initializing an environment client with an image lookup and a property-editor
 * child with its parent.
 */
using calrora;

namespace ObleRen {
	public interface IEnvClient {
		void InitializeEnvClient(ImageLookup picLookup);
	} 

	public interface IPropertyEditorChild {
		void PropertyEditorInit(object parentObject);
	}
}
