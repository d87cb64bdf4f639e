/*
 * Base logic class for the mod's cards; it adds Value3, which returns BaseUpgradedValue3 when
 * upgraded and BaseValue3 otherwise, both 0 unless a subclass overrides them.
 */
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoL.Core.Battle;
using SampleCharacterMod.Extensions;

namespace SampleCharacterMod.Cards.Template
{
    public class SampleCharacterCard : Card
    {
        public int Value3 { get => IsUpgraded ? BaseUpgradedValue3 : BaseValue3; }

        protected virtual int BaseValue3 { get; set; } = 0;

        protected virtual int BaseUpgradedValue3 { get; set; } = 0;
    }
}
