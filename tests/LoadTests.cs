/*
 * Checks plug-in loading end to end. The first start writes the config file with the boss option
 * off, registers all 55 logic classes with texts, images and distinct card indexes, and logs no
 * error or warning. A Harmony patch added under the plug-in's id is gone after Quit, and a second
 * start reads the edited config.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using AddWatermark;
using HarmonyLib;
using LBoL.Core;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod;
using Xunit;

namespace Tests
{
    public class LoadTests : HostTest
    {
        /// <summary>
        /// Returning true lets the patched Report run as usual; only the patch's owner matters to
        /// the test.
        /// </summary>
        public static bool Prefix() => true;

        [Fact]
        public void Awake_binds_the_config_registers_every_entity_and_OnDestroy_unpatches()
        {
            Start();
            var cfg = Path.Combine(Folder, "BepInEx", "config", PInfo.GUID + ".cfg");
            Assert.Contains("EnableAct1Boss = False", File.ReadAllText(cfg));
            Assert.False(BepinexPlugin.enableAct1Boss.Value);

            var ids = typeof(BepinexPlugin).Assembly.GetTypes()
                .Where(t => t.GetCustomAttribute<EntityLogicAttribute>() != null).Select(t => t.Name).ToList();
            Assert.Equal(55, ids.Count);
            Assert.All(ids, id => Assert.False(string.IsNullOrEmpty(Library.Texts[id]["Description"]), id));
            // SampleCharacterEnhanceSe is the one entity without an image.
            Assert.All(ids.Where(id => id != "SampleCharacterEnhanceSe"), id => Assert.NotNull(Library.Images[id]));
            // CardTemplate.Register refuses a taken Index, so every Index in Library is distinct
            // and this counts the registered cards.
            Assert.Equal(34, Library.CardConfigs.Values.Select(c => c.Index).Distinct().Count());
            Assert.DoesNotContain("[Error", Output.ToString());
            Assert.DoesNotContain("Warning", Output.ToString());
            Assert.DoesNotContain("Watermark activated", Output.ToString());
            Assert.Contains("Boss node icon SampleCharacterMod: 64x64", Output.ToString());

            var method = typeof(Example.Host).GetMethod(nameof(Example.Host.Report));
            PInfo.harmony.Patch(method, prefix: new HarmonyMethod(typeof(LoadTests).GetMethod(nameof(Prefix))));
            Assert.Contains(PInfo.GUID, Harmony.GetPatchInfo(method).Owners);
            Host.Quit();
            // GetPatchInfo may give null once no patch is left, hence the empty fallback.
            Assert.DoesNotContain(PInfo.GUID, Harmony.GetPatchInfo(method)?.Owners.ToArray() ?? new string[0]);

            // Lowercase "true" written into the file is read back on the next start.
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("= False", "= true"));
            Start();
            Assert.True(BepinexPlugin.enableAct1Boss.Value);
        }

        [Fact]
        public void The_watermark_is_activated_when_its_plugin_is_loaded()
        {
            Start("--watermark");
            Assert.True(API.Active);
            Assert.Contains("Watermark activated", Output.ToString());
        }
    }
}
