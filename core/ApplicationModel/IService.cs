namespace FreeForm.Core.ApplicationModel
{
	/// <summary>
	/// A service that ServiceProvider registers and initializes once the map is loaded.
	/// </summary>
	public interface IService
	{
		void Initialize();
	}
}
