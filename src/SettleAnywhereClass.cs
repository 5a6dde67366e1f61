/*
 * Mod entry point that applies every Harmony patch in this assembly on load and removes them by
 * the same ID at shutdown.
 */
using TenCrowns.GameCore;
using TenCrowns.AppCore;

namespace SettleAnywhere
{
	public class SettleAnywhereClass : ModEntryPointAdapter
	{
		public new const string MY_HARMONY_ID = "kestrel.SettleAnywhere.patch";
		public HarmonyLib.Harmony harmony = null;

		public override void Initialize(ModSettings modSettings)
		{
			// harmony patch
			harmony = new HarmonyLib.Harmony(MY_HARMONY_ID);
			harmony.PatchAll();
		}

		public override void Shutdown()
		{
			// Relies on Initialize having run, since harmony is null until then.
			harmony.UnpatchAll(MY_HARMONY_ID);
		}
	}
}
