using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LBoL.Base;
using LBoL.ConfigData;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;

namespace SampleCharacterMod.Config
{
    /// <summary>
    /// The shared starting configs and Ids of the mod's entities. Each Def changes only the fields
    /// it needs.
    /// </summary>
    public static class SampleCharacterDefaultConfig
    {
        /// <summary>
        /// The Id is the name of the logic class whose EntityLogic names this Def, because the game
        /// makes entities by class name and some Defs are named otherwise (SampleCharacter3def).
        /// </summary>
        public static string DefaultID(EntityDefinition entity)
        {
            var defType = entity.GetType();
            return defType.Assembly.GetTypes()
                .FirstOrDefault(t => t.GetCustomAttribute<EntityLogicAttribute>()?.DefinitionType == defType)?.Name;
        }

        public static CardConfig CardDefaultConfig()
        {
            return new CardConfig
            {
                Owner = BepinexPlugin.playerName,
                IsPooled = true,
                Colors = new List<ManaColor>(),
                Cost = new ManaGroup(),
                Rarity = Rarity.Common,
                Keywords = Keyword.None,
                UpgradedKeywords = Keyword.None,
                RelativeEffects = new List<string>(),
                UpgradedRelativeEffects = new List<string>(),
                RelativeCards = new List<string>(),
                UpgradedRelativeCards = new List<string>(),
                Illustrator = "",
            };
        }

        public static UltimateSkillConfig DefaultUltConfig()
        {
            return new UltimateSkillConfig
            {
                RelativeEffects = new List<string>(),
            };
        }

        public static StatusEffectConfig DefaultStatusEffectConfig()
        {
            return new StatusEffectConfig
            {
                Type = StatusEffectType.Positive,
                RelativeEffects = new List<string>(),
            };
        }
    }
}
