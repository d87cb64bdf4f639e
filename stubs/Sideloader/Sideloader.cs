// Stand-in for the entity sideloader plug-in (GUID neo.lbol.frameworks.entitySideloader): entity
// templates, resource sources and loaders, localization batches, and the registration of a
// plug-in's entities into the game stand-in's Library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Bootstrap;
using BepInEx.Logging;
using LBoL.ConfigData;
using LBoL.Core;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Resource;
using UnityEngine;
using YamlDotNet.Serialization;

namespace LBoLEntitySideloader
{
    [BepInPlugin(GUID, "LBoL Entity Sideloader", "1.0.0")]
    public class SideloaderPlugin : BaseUnityPlugin
    {
        public const string GUID = "neo.lbol.frameworks.entitySideloader";
    }

    public sealed class TemplateSequenceTable
    {
        public TemplateSequenceTable(int start) { }
    }

    public static class EntityManager
    {
        private static readonly ManualLogSource log = BepInEx.Logging.Logger.CreateLogSource("Sideloader");

        /// <summary>Registers every concrete template of the calling assembly, with its logic class,
        /// config, localization and images.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterSelf() => Register(Assembly.GetCallingAssembly());

        private static void Register(Assembly assembly)
        {
            var types = assembly.GetTypes();
            foreach (var defType in types.Where(t => !t.IsAbstract && typeof(EntityDefinition).IsAssignableFrom(t)))
            {
                var def = (EntityDefinition)Activator.CreateInstance(defType);
                var id = def.GetId()?.ToString();
                var logic = types.FirstOrDefault(t => t.GetCustomAttribute<EntityLogicAttribute>()?.DefinitionType == defType);
                if (logic == null)
                {
                    log.LogError($"{defType.Name} has no logic class: not registered");
                    continue;
                }
                if (id == null || Library.Types.ContainsKey(id))
                {
                    log.LogError($"{defType.Name}: Id {id} is taken: not registered");
                    continue;
                }
                var what = def.Register(id);
                if (what == null) continue;
                Library.Types[id] = logic;
                Library.Texts[id] = def.LoadLocalization()?.Load(id) ?? new Dictionary<string, string>();
                if (!Library.Texts[id].ContainsKey("Name")) log.LogWarning($"{id} has no localization");
                log.LogInfo($"Registered {what} {id}");
            }
        }
    }
}

namespace LBoLEntitySideloader.Attributes
{
    /// <summary>Names the template whose config this logic class uses.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntityLogicAttribute : Attribute
    {
        public EntityLogicAttribute(Type definitionType) { DefinitionType = definitionType; }

        public Type DefinitionType { get; }
    }
}

namespace LBoLEntitySideloader.Entities
{
    public sealed class IdContainer
    {
        private IdContainer(string id) { this.id = id; }

        private readonly string id;

        public static implicit operator IdContainer(string id) => id == null ? null : new IdContainer(id);

        public override string ToString() => id;
    }

    public abstract class EntityDefinition
    {
        private protected static readonly ManualLogSource log = BepInEx.Logging.Logger.CreateLogSource("Sideloader");

        public abstract IdContainer GetId();

        public abstract LocalizationOption LoadLocalization();

        /// <summary>Puts the config and image into the Library; gives what kind of entity it is, or null when refused.</summary>
        internal abstract string Register(string id);
    }

    public abstract class CardTemplate : EntityDefinition
    {
        public abstract CardConfig MakeConfig();

        public abstract CardImages LoadCardImages();

        internal override string Register(string id)
        {
            var config = MakeConfig();
            config.Id = id;
            var taken = Library.CardConfigs.Values.FirstOrDefault(c => c.Index == config.Index);
            if (taken != null)
            {
                log.LogError($"{id}: card Index {config.Index} is taken by {taken.Id}: not registered");
                return null;
            }
            Library.CardConfigs[id] = config;
            Library.Images[id] = LoadCardImages()?.main;
            return $"card (Index {config.Index})";
        }
    }

    public abstract class StatusEffectTemplate : EntityDefinition
    {
        public abstract StatusEffectConfig MakeConfig();

        public abstract Sprite LoadSprite();

        internal override string Register(string id)
        {
            var config = MakeConfig();
            config.Id = id;
            Library.StatusEffectConfigs[id] = config;
            Library.Images[id] = LoadSprite();
            return "status effect";
        }
    }

    public abstract class UltimateSkillTemplate : EntityDefinition
    {
        public abstract UltimateSkillConfig MakeConfig();

        public abstract Sprite LoadSprite();

        internal override string Register(string id)
        {
            var config = MakeConfig();
            config.Id = id;
            Library.UltimateSkillConfigs[id] = config;
            Library.Images[id] = LoadSprite();
            return "ultimate skill";
        }
    }

    public static class EnemyUnitTemplate
    {
        /// <summary>The boss node icons by name; the host calls each loader when it builds its map.</summary>
        public static Dictionary<string, Func<Sprite>> BossNodeIcons { get; } = new Dictionary<string, Func<Sprite>>();

        public static void AddBossNodeIcon(string name, Func<Sprite> loader) => BossNodeIcons[name] = loader;
    }
}

namespace LBoLEntitySideloader.Resource
{
    public interface IResourceSource
    {
        /// <summary>The file's bytes, or null when it is not there.</summary>
        byte[] Load(string name);
    }

    /// <summary>The assembly's manifest resources, by name.</summary>
    public sealed class EmbeddedSource : IResourceSource
    {
        public EmbeddedSource(Assembly assembly) { this.assembly = assembly; }

        private readonly Assembly assembly;

        public byte[] Load(string name)
        {
            using var stream = assembly.GetManifestResourceStream(name);
            if (stream == null) return null;
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }
    }

    /// <summary>Files in the folder of the plug-in with that GUID (and the sub-folder).</summary>
    public sealed class DirectorySource : IResourceSource
    {
        public DirectorySource(string pluginGuid, string subFolder)
        {
            this.pluginGuid = pluginGuid;
            this.subFolder = subFolder;
        }

        private readonly string pluginGuid;
        private readonly string subFolder;

        public byte[] Load(string name)
        {
            if (!Chainloader.PluginInfos.TryGetValue(pluginGuid, out var info)) return null;
            var path = Path.Combine(Path.GetDirectoryName(info.Location), subFolder, name);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }

    public sealed class CardImages
    {
        public CardImages(Texture2D main) { this.main = main; }

        public Texture2D main { get; }
    }

    public static class ResourceLoader
    {
        private static readonly ManualLogSource log = BepInEx.Logging.Logger.CreateLogSource("Sideloader");

        /// <summary>A texture of the PNG's size (read from its header), or null with a warning when the file is missing.</summary>
        public static Texture2D LoadTexture(string name, IResourceSource source)
        {
            var bytes = source.Load(name);
            if (bytes == null || bytes.Length < 24)
            {
                log.LogWarning($"Image {name} not found");
                return null;
            }
            // Only the width and height are taken, from the PNG header's IHDR fields at bytes 16
            // and 20, and no pixels are decoded, unlike the sideloader's loader, which fills the
            // texture from the file.
            int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
            return new Texture2D(BigEndian(16), BigEndian(20));
        }

        public static Sprite LoadSprite(string name, IResourceSource source)
        {
            var texture = LoadTexture(name, source);
            return texture == null ? null : new Sprite(texture);
        }
    }

    public abstract class LocalizationOption
    {
        /// <summary>The entity's texts (Name, Description, ...) by key.</summary>
        internal abstract IReadOnlyDictionary<string, string> Load(string id);
    }

    /// <summary>One YAML file of texts for many entities: "Id:" then its "Key: text" lines.</summary>
    public sealed class BatchLocalization : LocalizationOption
    {
        public BatchLocalization(IResourceSource source, string fileName)
        {
            this.source = source;
            this.fileName = fileName;
        }

        private readonly IResourceSource source;
        private readonly string fileName;
        private Dictionary<string, Dictionary<string, string>> texts;

        public LocalizationOption AddEntity(EntityDefinition entity) => this;

        internal override IReadOnlyDictionary<string, string> Load(string id)
        {
            if (texts == null)
            {
                var bytes = source.Load(fileName);
                texts = bytes == null ? new Dictionary<string, Dictionary<string, string>>()
                    : new DeserializerBuilder().Build().Deserialize<Dictionary<string, Dictionary<string, string>>>(System.Text.Encoding.UTF8.GetString(bytes));
            }
            return texts.GetValueOrDefault(id);
        }
    }
}

namespace LBoLEntitySideloader.ExtraConfigs { internal static class NamespaceMarker { } }
namespace LBoLEntitySideloader.Utils { internal static class NamespaceMarker { } }
