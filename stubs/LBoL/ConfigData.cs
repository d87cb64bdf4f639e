// Stand-in for the game's config tables (LBoL.ConfigData): the fields that the plug-in sets and
// reads. Cards, status effects and ultimate skills are found by Id in the Library.
using System.Collections.Generic;
using LBoL.Base;
using LBoL.Core;

namespace LBoL.ConfigData
{
    public sealed class CardConfig
    {
        public string Id { get; set; }
        public int Index { get; set; }
        public string Owner { get; set; }
        public string GunName { get; set; }
        public bool IsPooled { get; set; }
        public List<ManaColor> Colors { get; set; }
        public ManaGroup Cost { get; set; }
        public ManaGroup? UpgradedCost { get; set; }
        public bool IsXCost { get; set; }
        public Rarity Rarity { get; set; }
        public CardType Type { get; set; }
        public TargetType? TargetType { get; set; }
        public int? Damage { get; set; }
        public int? UpgradedDamage { get; set; }
        public int? Block { get; set; }
        public int? UpgradedBlock { get; set; }
        public int? Shield { get; set; }
        public int? UpgradedShield { get; set; }
        public int? Value1 { get; set; }
        public int? UpgradedValue1 { get; set; }
        public int? Value2 { get; set; }
        public int? UpgradedValue2 { get; set; }
        public ManaGroup? Mana { get; set; }
        public int? ToolPlayableTimes { get; set; }
        public int? Loyalty { get; set; }
        public int? UpgradedLoyalty { get; set; }
        public int? PassiveCost { get; set; }
        public int? UpgradedPassiveCost { get; set; }
        public int? ActiveCost { get; set; }
        public int? UpgradedActiveCost { get; set; }
        public int? UltimateCost { get; set; }
        public int? UpgradedUltimateCost { get; set; }
        public Keyword Keywords { get; set; }
        public Keyword UpgradedKeywords { get; set; }
        public Keyword RelativeKeyword { get; set; }
        public Keyword UpgradedRelativeKeyword { get; set; }
        public List<string> RelativeEffects { get; set; }
        public List<string> UpgradedRelativeEffects { get; set; }
        public List<string> RelativeCards { get; set; }
        public List<string> UpgradedRelativeCards { get; set; }
        public string Illustrator { get; set; }

        public static CardConfig FromId(string id) => Library.CardConfigs.GetValueOrDefault(id);
    }

    public sealed class StatusEffectConfig
    {
        public string Id { get; set; }
        public StatusEffectType Type { get; set; }
        public bool HasCount { get; set; }
        public List<string> RelativeEffects { get; set; }
    }

    public sealed class UltimateSkillConfig
    {
        public string Id { get; set; }
        public int Damage { get; set; }
        public List<string> RelativeEffects { get; set; }
    }

    /// <summary>The game's gun table, reduced to the rows whose ids the plug-in names.</summary>
    public sealed class GunConfig
    {
        public int Id { get; private set; }
        public string Name { get; private set; }

        private static readonly Dictionary<int, GunConfig> Table = new Dictionary<int, GunConfig>
        {
            [400] = new GunConfig { Id = 400, Name = "Shitou1" },
            [4158] = new GunConfig { Id = 4158, Name = "ETenshiShoot1" },
        };

        public static GunConfig FromId(int id) => Table.GetValueOrDefault(id);
    }
}
