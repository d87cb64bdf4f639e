/*
 * Defines a zero-cost red Attack card with Retain and Entropy whose main effect fires when it is
 * drawn, not when it is played. On draw, unless the battle is ending, it sets the player's HP to
 * Value1 while keeping max HP, gives the player SampleCharacterC181, and then deals damage equal
 * to the player's max HP to every living enemy. A handler registered on entering battle watches
 * enemy deaths. When this card made the kill and the victim is not a Servant, the handler restores
 * the player to full HP and plays a sound effect.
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
using SampleCharacterMod.StatusEffects;
using Type = System.Type;
using LBoL.Core.StatusEffects;
using SampleCharacterMod.Cards.Template;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterC18Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {

            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Red };
            card.Cost = new ManaGroup();
            card.UpgradedCost = new ManaGroup();
            card.Rarity = Rarity.Uncommon;
            card.Type = CardType.Attack;
            card.TargetType = TargetType.AllEnemies;
            card.Value1 = 1;
            // When upgraded, Value1 rises from 1 to 5, so a draw leaves the player at 5 HP instead
            // of 1. The upgraded card also gains Exile.
            card.UpgradedValue1 = 5;
            card.Damage = 1;
            card.UpgradedDamage = 1;
            card.Keywords = Keyword.Retain | Keyword.Entropy;
            card.UpgradedKeywords = Keyword.Retain | Keyword.Entropy | Keyword.Exile;
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    /// <summary>
    /// <para>无差别起火</para>
    /// </summary>
    [EntityLogic(typeof(SampleCharacterC18Def))]
    public sealed class SampleCharacterC18 : SampleCharacterCard
    {
        protected override void OnEnterBattle(BattleController battle)
        {
            // The death reactor is registered with a priority cast from int.MaxValue - 100 instead
            // of the default priority used by the other cards here.
            ReactBattleEvent<DieEventArgs>(Battle.EnemyDied, new EventSequencedReactor<DieEventArgs>(OnEnemyDied), (GameEventPriority)(int.MaxValue - 100));
        }

        public override IEnumerable<BattleAction> OnDraw()
        {
            // When the battle is already set to end, nothing happens: no HP change, no status
            // effect and no damage.
            if (Battle.BattleShouldEnd)
            {
                yield break;
            }
            Unit player = Battle.Player;
            // Sets current HP to Value1 and passes max HP back unchanged. For example, at 60/80 HP
            // with Value1 = 1, the player drops to 1/80.
            GameRun.SetHpAndMaxHp(Value1, player.MaxHp, showLog: false);
            yield return new ApplyStatusEffectAction<SampleCharacterC181>(player, 1, 0, 0, 0, 1f, true);
            // Reaction damage is sized by max HP, read after the HP change. In the 1/80 example,
            // each living enemy takes 80.
            yield return new DamageAction(player, Battle.AllAliveEnemies, DamageInfo.Reaction(player.MaxHp), "无差别起火B");
            yield break;
        }

        private IEnumerable<BattleAction> OnEnemyDied(DieEventArgs args)
        {
            // Only kills credited to this card count, and enemies carrying Servant are excluded.
            if (args.DieSource == this && !args.Unit.HasStatusEffect<Servant>())
            {
                Unit player = Battle.Player;
                // Sets HP equal to max HP, which reverses the drop made in OnDraw.
                GameRun.SetHpAndMaxHp(player.MaxHp, player.MaxHp, showLog: false);
                yield return PerformAction.Sfx("C5");
            }
            yield break;
        }
    }
}
