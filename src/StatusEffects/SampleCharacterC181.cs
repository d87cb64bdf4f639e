/*
 * A status effect that heals its owner from the Reaction damage it deals, then removes itself at
 * the end of the owner's turn. On each StatisticalTotalDamageDealt event, it totals positive
 * Reaction damage across sources and heals half of that amount, at most once per event.
 */
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoL.EntityLib.StatusEffects.Sakuya;
using LBoL.Base.Extensions;
using SampleCharacterMod.StatusEffects;


using LBoLEntitySideloader.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterC181Def))]
    public sealed class SampleCharacterC181 : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            base.ReactOwnerEvent(base.Owner.StatisticalTotalDamageDealt, new EventSequencedReactor<StatisticalDamageEventArgs>(this.OnStatisticalDamageDealt));
            base.HandleOwnerEvent(base.Owner.TurnEnded, this.OnOwnerTurnEnded);
        }

        public IEnumerable<BattleAction> OnStatisticalDamageDealt(StatisticalDamageEventArgs args)
        {
            // No heal is produced once the battle is set to end.
            if (Battle.BattleShouldEnd)
            {
                yield break;
            }
            var activated = false;
            var totalHeal = 0;
            // totalHeal is carried across sources, and the heal is yielded only for the first
            // source whose running total is positive. If source A deals 6 and then source B deals
            // 4, one heal of 6 / 2 = 3 comes from A, and B's damage is not part of it. Integer
            // division rounds odd totals down, so 7 heals 3.
            foreach (var (source, arg) in args.ArgsTable)
            {
                var ds = from amount in arg
                         where amount.DamageInfo.DamageType == DamageType.Reaction
                         where amount.DamageInfo.Damage > 0f
                         select amount;
                foreach (var d in ds)
                {
                    totalHeal += d.DamageInfo.Damage.ToInt();
                }
                if (totalHeal > 0 && !activated)
                {
                    NotifyActivating();
                    activated = true;
                    yield return new HealAction(source, base.Owner, totalHeal / 2, HealType.Vampire, 0f);
                }
            }
        }

        private void OnOwnerTurnEnded(UnitEventArgs args)
        {
            this.React(new RemoveStatusEffectAction(this, true, 0.1f));
        }
    }
}
