using BepInEx;
using HarmonyLib;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Resource;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using LBoL.Base;
using LBoL.ConfigData;
using BepInEx.Configuration;
using BepInEx.Logging;
using AddWatermark;
using BepInEx.Bootstrap;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Config;

namespace SampleCharacterMod
{
	/// <summary>
	/// The hard dependency keeps BepInEx from loading this plugin unless the sideloader is present.
	/// The soft dependency only sets load order when the watermark plugin is installed.
	/// </summary>
	[BepInPlugin(PInfo.GUID, PInfo.Name, PInfo.version)]
	[BepInDependency("neo.lbol.frameworks.entitySideloader", BepInDependency.DependencyFlags.HardDependency)]
	[BepInDependency("neo.lbol.tools.watermark", BepInDependency.DependencyFlags.SoftDependency)]
	[BepInProcess("LBoL.exe")]
	public class BepinexPlugin : BaseUnityPlugin
	{

		// START CHARACTER CONFIG //		
		// Change this to match your mod name.
		public static string modUniqueID = "SampleCharacterMod";
		// Change this to match your playable character name.
		public static string playerName = "SampleCharacter";
        // If this is false, the game will just not do any of the extra model-related things this mod can do.
        public static bool useInGameModel = false;
		// Change this to match the name of your in-game model.
		public static string modelName = "Tenshi";
        // Change this to be true if your model is facing the left by default.
        public static bool modelIsFlipped = true;
        // Mana colours disabled for character. (Experiment with different colours to see which to remove.)
        public static List<ManaColor> offColors = new List<ManaColor>
			{
				ManaColor.Colorless,
			};
        // This is a single config option that can toggle on / off the Act 1 boss for the mod.
        public static CustomConfigEntry<bool> enableAct1BossEntry = new CustomConfigEntry<bool>(false, "EnableAct1Boss", "EnableAct1Boss", "Toggle the Act 1 boss. Default: Off");
        // END CHARACTER CONFIG //

        // The bound config entry for the Act 1 boss toggle
        public static ConfigEntry<bool> enableAct1Boss;

        // The harmony instance
        private static readonly Harmony harmony = PInfo.harmony;

		// The TemplateSequenceTable instance
		internal static TemplateSequenceTable sequenceTable = new TemplateSequenceTable(0);

		// The source that holds your embedded resource
		internal static readonly IResourceSource embeddedSource = new EmbeddedSource(Assembly.GetExecutingAssembly());

		// The source that holds your external image files
		internal static readonly DirectorySource directorySource = new DirectorySource(PInfo.GUID, "");

		// we will save a static reference to BepInEx's ManualLogSource in log
		internal static ManualLogSource log;
		/// <summary>
		/// Order matters here. The logger and the config binding come first so that later steps can
		/// log and read enableAct1Boss.
		/// </summary>
		private void Awake()
		{
			// Assign BepInEx's logger to log
			log = Logger;

            // Bind the config entry
            enableAct1Boss = Config.Bind(enableAct1BossEntry.Section, enableAct1BossEntry.Key, enableAct1BossEntry.Value, enableAct1BossEntry.Description);

            // Do not destroy the game object this script is attached to on load!
            DontDestroyOnLoad(gameObject);
			// The object will not be discoverable by runtime queries
            gameObject.hideFlags = HideFlags.HideAndDontSave;

            // Call this method before doing ANYTHING ELSE
            CardIndexGenerator.PromiseClearIndexSet();

			// If working correctly, *should* allow RegisterXXX calls outside of the initial RegisterAll override.
			EntityManager.RegisterSelf();

			// This should be run before although it doesn't really matter unless you are doing weird things.
			harmony.PatchAll();

			// This just calls the Chainloader library that just checks for a library being installed.
			if (Chainloader.PluginInfos.ContainsKey("neo.lbol.tools.watermark")) {
			// The call goes through WatermarkWrapper so that AddWatermark types are resolved only
			// when this branch runs, which is after the plugin is confirmed present.
			WatermarkWrapper.ActivateWatermark();
			}

			// Register the boss node icon for the mod.
			EnemyUnitTemplate.AddBossNodeIcon("SampleCharacterMod", () => ResourceLoader.LoadSprite("BossIcon.png", directorySource));
        }

		// This is usually not needed, but if it is, this is a good way to make sure all the patches are unloaded during the game
		private void OnDestroy()
		{
			if (harmony != null) {
				// UnpatchSelf removes only the patches made under this Harmony instance's ID, so
				// other mods' patches stay in place.
				harmony.UnpatchSelf();
			}
		}
	}
}
