/*
 * Defines a common red Attack card that hits the chosen enemy for 14. After it has killed a
 * non-Servant enemy in the current battle, it also hits every other living enemy for triple
 * damage. The Highlight property carries that state. OnEnterBattle sets it to true and registers
 * the death handler, the handler clears it after a qualifying kill, and Actions reads it after the
 * main attack.
 */
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;
using SampleCharacterMod.GunName;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterC5Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.GunName = GunNameID.GetGunFromId(400);
            card.Colors = new List<ManaColor> { ManaColor.Red };
            card.Cost = new ManaGroup { Any = 1, Red = 1 };
            card.Rarity = Rarity.Common;
            card.Type = CardType.Attack;
            card.TargetType = TargetType.SingleEnemy;
            card.Damage = 14;
            card.Keywords = Keyword.None;
            // Upgrading adds Exile. No upgraded cost or damage is set in this definition.
            card.UpgradedKeywords = Keyword.Exile;
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    [EntityLogic(typeof(SampleCharacterC5Def))]
    public sealed class SampleCharacterC5 : SampleCharacterCard
    {
        /// <summary>
        /// The card's damage multiplied by 3. With the base 14 damage, this gives 42.
        /// </summary>
        public DamageInfo TribleDamage
        {
            get
            {
                return this.Damage.MultiplyBy(3f);
            }
        }
        /// <summary>
        /// True means this card has not yet made a qualifying kill. The extra sweep fires only once
        /// the value is false.
        /// </summary>
        public bool Highlight { get; private set; }
        protected override void OnEnterBattle(BattleController battle)
        {
            ReactBattleEvent<DieEventArgs>(Battle.EnemyDied, new EventSequencedReactor<DieEventArgs>(this.OnEnemyDied));
            this.Highlight = true;
        }

        private IEnumerable<BattleAction> OnEnemyDied(DieEventArgs args)
        {
            // Only kills credited to this card count, and Servant enemies are ignored. A
            // qualifying kill clears Highlight and plays the sound effect.
            if (args.DieSource == this && !args.Unit.HasStatusEffect<Servant>())
            {
                this.Highlight = false;
                yield return PerformAction.Sfx("C5");
            }
            yield break;
        }
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // The selected enemy is always attacked first, with the card's normal damage.
            EnemyUnit target = selector.GetEnemy(Battle);
            yield return AttackAction(target);
            // Gathers the living enemies other than the chosen target after the first attack has
            // been yielded, and casts them to Unit for the multi-target AttackAction.
            List<Unit> targets = Battle.EnemyGroup.Alives.Where((EnemyUnit enemy) => enemy != target).Cast<Unit>().ToList();
            if (!Highlight)
            {
                // The sweep uses TribleDamage instead of the card's own damage and runs only when
                // Highlight is false.
                yield return AttackAction(targets, "长手长脚神", TribleDamage);
            }
        }
    }
}
