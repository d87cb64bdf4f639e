/*
 * A status effect that turns its owner's positive Reaction damage into TimeAuraSe stacks on the
 * owner, and removes itself when the owner's next turn starts. Damage arrives through the
 * StatisticalTotalDamageDealt event, whose ArgsTable groups damage records by source. Each
 * qualifying record becomes its own apply action, and these are yielded in order.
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
    [EntityLogic(typeof(SampleCharacterC151Def))]
    public sealed class SampleCharacterC151 : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            base.ReactOwnerEvent(base.Owner.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnOwnerTurnStarted));
            base.ReactOwnerEvent(base.Owner.StatisticalTotalDamageDealt, new EventSequencedReactor<StatisticalDamageEventArgs>(this.OnStatisticalDamageDealt));
        }

        public IEnumerable<BattleAction> OnStatisticalDamageDealt(StatisticalDamageEventArgs args)
        {

            foreach (var (source, arg) in args.ArgsTable)
            {
                var ds = from amount in arg
                         where amount.DamageInfo.DamageType == DamageType.Reaction
                         where amount.DamageInfo.Damage > 0f
                         select amount;
                foreach (var d in ds)
                {
                    // Damage is a float and is converted with ToInt. For example, two Reaction
                    // hits of 3 and 5 damage yield two separate actions granting 3 and 5 stacks,
                    // not one action of 8.
                    yield return new ApplyStatusEffectAction<TimeAuraSe>(base.Owner, d.DamageInfo.Damage.ToInt());
                }
            }
        }

        private IEnumerable<BattleAction> OnOwnerTurnStarted(UnitEventArgs args)
        {
            yield return new RemoveStatusEffectAction(this, true, 0.1f);
            yield break;
        }
    }
}
