namespace SampleCharacterMod.Config
{
    /// <summary>
    /// A config option's default value, section, key and description, kept until Awake binds it.
    /// </summary>
    public sealed class CustomConfigEntry<T>
    {
        public CustomConfigEntry(T value, string section, string key, string description)
        {
            Value = value;
            Section = section;
            Key = key;
            Description = description;
        }

        public T Value { get; }

        public string Section { get; }

        public string Key { get; }

        public string Description { get; }
    }
}
