// Stand-in for BepInEx: plug-in attributes, the Chainloader that loads plug-ins, config files and
// log sources, doing what BepInEx does for a plug-in and no more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { this.GUID = GUID; this.Name = Name; this.Version = Version; }

        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class BepInDependency : Attribute
    {
        [Flags]
        public enum DependencyFlags { HardDependency = 1, SoftDependency = 2 }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency)
        {
            this.DependencyGUID = DependencyGUID;
            this.Flags = Flags;
        }

        public string DependencyGUID { get; }
        public DependencyFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class BepInProcess : Attribute
    {
        /// <summary>
        /// ProcessName is dropped, so every plug-in loads in any process; BepInEx skips a plug-in
        /// whose BepInProcess names do not include the running process.
        /// </summary>
        public BepInProcess(string ProcessName) { }
    }

    public sealed class PluginInfo
    {
        public string Location { get; internal set; }
        public BaseUnityPlugin Instance { get; internal set; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            var metadata = GetType().GetCustomAttribute<BepInPlugin>();
            Logger = BepInEx.Logging.Logger.CreateLogSource(metadata.Name);
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, metadata.GUID + ".cfg"));
        }

        public ManualLogSource Logger { get; }
        public ConfigFile Config { get; }
    }

    public static class Paths
    {
        /// <summary>BepInEx/config under the current folder.</summary>
        public static string ConfigPath => Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        public static Dictionary<string, PluginInfo> PluginInfos { get; } = new Dictionary<string, PluginInfo>();

        private static readonly ManualLogSource log = Logger.CreateLogSource("BepInEx");

        /// <summary>Starts anew, as a new game process does: no plug-in is loaded.</summary>
        public static void Initialize() => PluginInfos.Clear();

        /// <summary>Loads every plug-in class of the assembly.</summary>
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && t.GetCustomAttribute<BepInPlugin>() != null))
            {
                LoadPlugin(type);
            }
        }

        /// <summary>Loads one plug-in class: refuses it when a hard dependency is missing, else creates its
        /// GameObject and component and calls Awake.</summary>
        public static PluginInfo LoadPlugin(Type type)
        {
            var metadata = type.GetCustomAttribute<BepInPlugin>();
            var missing = type.GetCustomAttributes<BepInDependency>()
                .Where(d => d.Flags.HasFlag(BepInDependency.DependencyFlags.HardDependency) && !PluginInfos.ContainsKey(d.DependencyGUID))
                .Select(d => d.DependencyGUID).ToList();
            if (missing.Count > 0)
            {
                log.LogError($"Could not load [{metadata.Name} {metadata.Version}] because it has missing dependencies: {string.Join(", ", missing)}");
                return null;
            }
            var info = new PluginInfo { Location = type.Assembly.Location };
            PluginInfos[metadata.GUID] = info;
            log.LogInfo($"Loading [{metadata.Name} {metadata.Version}]");
            info.Instance = (BaseUnityPlugin)new GameObject().AddComponent(type);
            Call(info.Instance, "Awake");
            return info;
        }

        /// <summary>At quit, calls OnDestroy of every loaded plug-in.</summary>
        public static void Quit()
        {
            // Calls OnDestroy itself, newest plug-in first; in BepInEx it is Unity that calls
            // OnDestroy when a plug-in's GameObject is destroyed.
            foreach (var info in PluginInfos.Values.Reverse())
            {
                Call(info.Instance, "OnDestroy");
            }
        }

        private static void Call(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }
}

namespace BepInEx.Configuration
{
    public abstract class ConfigEntryBase
    {
        public string Section { get; internal set; }
        public string Key { get; internal set; }
        public string Description { get; internal set; }
        public abstract object BoxedValue { get; }
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        internal ConfigEntry(ConfigFile file, T value) { this.file = file; value_ = value; }

        private readonly ConfigFile file;
        private T value_;

        public T Value
        {
            get => value_;
            // Every assignment saves the file, even of an equal value, and raises no event;
            // BepInEx ignores an equal value and raises SettingChanged on a change.
            set { value_ = value; file.Save(); }
        }

        public override object BoxedValue => value_;
    }

    /// <summary>An ini-like file: "[Section]", "# description" and "Key = Value" lines.</summary>
    public sealed class ConfigFile
    {
        public ConfigFile(string path) { ConfigFilePath = path; }

        public string ConfigFilePath { get; }

        private readonly List<ConfigEntryBase> entries = new List<ConfigEntryBase>();

        /// <summary>Reads the key's value from the file when it is there, else takes the default, and
        /// writes the file with every bound entry.</summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var value = defaultValue;
            if (Read().TryGetValue(section + "." + key, out var text))
            {
                try { value = (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
                catch (FormatException) { }
            }
            // A second Bind of the same section and key adds another entry and writes the key
            // twice; BepInEx returns the entry already bound.
            var entry = new ConfigEntry<T>(this, value) { Section = section, Key = key, Description = description };
            entries.Add(entry);
            Save();
            return entry;
        }

        private Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(ConfigFilePath)) return values;
            var section = "";
            foreach (var raw in File.ReadAllLines(ConfigFilePath))
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (line.Length > 0 && !line.StartsWith("#") && line.Contains('='))
                {
                    var i = line.IndexOf('=');
                    values[section + "." + line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return values;
        }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            var lines = new List<string>();
            foreach (var group in entries.GroupBy(e => e.Section))
            {
                lines.Add($"[{group.Key}]");
                foreach (var e in group)
                {
                    lines.Add($"# {e.Description}");
                    lines.Add($"{e.Key} = {Convert.ToString(e.BoxedValue, System.Globalization.CultureInfo.InvariantCulture)}");
                }
                lines.Add("");
            }
            File.WriteAllLines(ConfigFilePath, lines);
        }
    }
}

namespace BepInEx.Logging
{
    public enum LogLevel { Error, Warning, Info, Debug }

    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    /// <summary>Writes "[Level :Source] message" lines to the console.</summary>
    public sealed class ManualLogSource
    {
        public ManualLogSource(string sourceName) { SourceName = sourceName; }

        public string SourceName { get; }

        public void Log(LogLevel level, object data) => Console.WriteLine($"[{level,-7}:{SourceName,10}] {data}");
        public void LogDebug(object data) => Log(LogLevel.Debug, data);
        public void LogInfo(object data) => Log(LogLevel.Info, data);
        public void LogWarning(object data) => Log(LogLevel.Warning, data);
        public void LogError(object data) => Log(LogLevel.Error, data);
    }
}
