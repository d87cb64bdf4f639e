/*
 * A status effect that grants its owner 4 Charging as the player's turn is starting, then removes
 * itself once the owner's own turn has started. Its logic is bound to the configuration built by
 * SampleCharacterC81Def.
 */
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

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterC81Def))]
    public sealed class ChargingBoostStatusEffect : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            // The grant listens on the player's TurnStarting event, while the removal below waits
            // for the owner's TurnStarted event.
            base.ReactOwnerEvent(Battle.Player.TurnStarting, new EventSequencedReactor<UnitEventArgs>(this.OnPlayerTurnStarting));
            base.HandleOwnerEvent(base.Owner.TurnStarted, this.OnOwnerTurnStarted);
        }

        private IEnumerable<BattleAction> OnPlayerTurnStarting(UnitEventArgs args)
        {
            NotifyActivating();
            yield return new ApplyStatusEffectAction<Charging>(Owner, 4);
            yield break;
        }

        private void OnOwnerTurnStarted(UnitEventArgs args)
        {
            this.React(new RemoveStatusEffectAction(this, true, 0.1f));
        }
    }
}
