/*
 * Defines a common red Skill card aimed at the player that, when played, picks one of three
 * outcomes with the battle RNG: gain Graze, gain block, or gain shield. The definition sets block
 * and shield to 22 (29 when upgraded) and Value1 to 2 (3 when upgraded). Only one of these is
 * granted per play.
 */
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.Core.Battle.Interactions;
using LBoL.ConfigData;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoL.Core;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.GunName;
using Type = System.Type;

namespace SampleCharacterMod.Cards
{
    public sealed class TenshiConsiderDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.GunName = GunNameID.GetGunFromId(400);
            card.Colors = new List<ManaColor> { ManaColor.Red };
            card.Cost = new ManaGroup { Any = 2, Red = 1 };
            // Upgrading replaces the two-any-plus-one-red cost with two of any colour, lowering
            // the total from 3 to 2.
            card.UpgradedCost = new ManaGroup { Any = 2 };
            card.Rarity = Rarity.Common;
            card.Type = CardType.Skill;
            card.TargetType = TargetType.Self;
            card.Block = 22;
            card.UpgradedBlock = 29;
            // Block and Shield hold equal amounts, so the block branch and the shield branch grant
            // the same number, 22 or 29 when upgraded, to different pools.
            card.Shield = 22;
            card.UpgradedShield = 29;
            card.Value1 = 2;
            card.UpgradedValue1 = 3;
            card.Value2 = 22;
            card.UpgradedValue2 = 29;
            card.RelativeKeyword = Keyword.Block | Keyword.Accuracy;
            card.UpgradedRelativeKeyword = Keyword.Block | Keyword.Accuracy;
            card.RelativeEffects = new List<string> { nameof(Graze), "Barrier" };
            card.UpgradedRelativeEffects = new List<string> { nameof(Graze), "Barrier" };
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }


    [EntityLogic(typeof(TenshiConsiderDef))]
    public sealed class TenshiConsider : SampleCharacterCard
    {
        /// <summary>
        /// Option codes for the random pick: 1 is Graze, 2 is block and 3 is shield, matching the
        /// cases of the switch below.
        /// </summary>
        private readonly List<int> _types = new List<int> { 1, 2, 3 };
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Sampling works on a ToList copy, so the field itself is never touched.
            var types = _types.ToList();
            if (types.Count > 0)
            {
                // Draws one code from BattleRng, so the outcome follows the battle's random
                // stream.
                var type = types.Sample(BattleRng);
                switch (type)
                {
                    case 1:
                        // Grants Value1 Graze to the player: 2, or 3 when upgraded, with a 0.2f
                        // occupation time.
                        yield return BuffAction<Graze>(Value1, 0, 0, 0, 0.2f);
                        break;
                    case 2:
                        // Grants the card's block amount, 22 or 29 when upgraded, with zero
                        // shield.
                        yield return DefenseAction(Block.Block, 0, BlockShieldType.Direct, true);
                        break;
                    case 3:
                        // Mirror of case 2: zero block and the card's shield amount.
                        yield return DefenseAction(0, Shield.Shield, BlockShieldType.Direct, true);
                        break;
                }
            }
        }
    }
}
