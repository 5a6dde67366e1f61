// Stand-in for the game's TenCrowns.AppCore: the entry point the game creates for a mod.
namespace TenCrowns.AppCore
{
	public class ModSettings
	{
	}

	public class ModEntryPointAdapter
	{
		public virtual void Initialize(ModSettings modSettings)
		{
		}

		public virtual void Shutdown()
		{
		}
	}
}
