namespace SampleCharacterMod
{
    /// <summary>
    /// Imported with using static by the cards; it holds nothing that they call.
    /// </summary>
    public static class SampleCharacterMod
    {
    }
}

namespace SampleCharacterMod.Extensions
{
}

namespace SampleCharacterMod.Patches
{
}
