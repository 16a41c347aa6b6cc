using System.Resources;

namespace NetParamLibCS
{
    /// <summary>
    /// Interface for handling string translation of events and boolean parameters.
    /// </summary>
    public interface Translator {
		/// <summary>Performs a lookup in resource bundle for given key, 
		/// returns empty string if no such key.</summary>
		string translate(string key);
		/// <summary>Performs a lookup in resource bundle for given key, 
		/// returns defaultValue if no such key.</summary>
		string translate(string key, string defaultValue);
		/// <summary>Add a new resourcemanager.</summary>
		void addResourceManager(ResourceManager rm);
	}
}
