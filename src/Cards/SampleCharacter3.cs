/*
 * Defines an uncommon blue Ability card that holds a value of 3 in both its base and upgraded
 * forms. When played, it writes two debug lines: the number of stages recorded in the run's stats
 * and the run's current stage index. It then adds Value1 to the battle's blue-point statistic and
 * yields no battle actions.
 */
using System.Collections.Generic;
using LBoL.Core.Battle.BattleActions;
using LBoLEntitySideloader.Attributes;
using LBoL.Base;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.EntityLib.StatusEffects.Reimu;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;
using Type = System.Type;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacter3def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            // Starts from the mod's default card config, and the following lines overwrite only
            // the fields this card sets.
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Blue };
            card.Cost = new ManaGroup { Blue = 1 };
            // Upgrading lowers the cost from one blue mana to zero. Value1 stays 3, so cost is the
            // only shown field the upgrade changes.
            card.UpgradedCost = new ManaGroup { Any = 0 };
            card.Rarity = Rarity.Uncommon;
            card.Type = CardType.Ability;
            card.TargetType = TargetType.Nobody;
            card.Value1 = 3;
            card.UpgradedValue1 = 3;
            card.Illustrator = ""; //  画师
            // The index is generated from the finished config, after every other field has been
            // set.
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    //吐蓝
    [EntityLogic(typeof(SampleCharacter3def))]
    public sealed class SampleCharacter3 : SampleCharacterCard
    {


        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            BepinexPlugin.log.LogDebug("tenshi_log stages: " + GameRun.Stats.Stages.Count);          
            BepinexPlugin.log.LogDebug("tenshi_log stage index: " + GameRun._stageIndex);
            // With Value1 = 3, each play raises Battle.Stats.BluePoint by 3. The method then hits
            // yield break, so the play queues no actions.
            Battle.Stats.BluePoint += Value1;
            yield break;
        }
    }
}
