// Stand-in for the watermark plug-in (GUID neo.lbol.tools.watermark): activating it only records
// and logs that the watermark is on.
using BepInEx;

namespace AddWatermark
{
    [BepInPlugin(GUID, "AddWatermark", "1.0.0")]
    public class WatermarkPlugin : BaseUnityPlugin
    {
        public const string GUID = "neo.lbol.tools.watermark";
    }

    public static class API
    {
        public static bool Active { get; private set; }

        public static void ActivateWatermark()
        {
            Active = true;
            BepInEx.Logging.Logger.CreateLogSource("AddWatermark").LogInfo("Watermark activated");
        }
    }
}

namespace LBoL_AddWatermark { internal static class NamespaceMarker { } }
