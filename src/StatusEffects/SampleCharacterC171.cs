/*
 * A status effect whose strength follows the number of cards in the exile zone, read fresh at each
 * trigger. When the owner's turn starts, it builds Spirit and Firepower buffs of that size. When
 * the owner's turn ends, it gives the player FirepowerNegative of that size and makes the owner
 * lose that much HP.
 */
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoL.EntityLib.StatusEffects.Sakuya;
using LBoL.Base.Extensions;
using SampleCharacterMod.StatusEffects;


using LBoLEntitySideloader.Attributes;
using System.Collections.Generic;

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterC171Def))]
    public sealed class SampleCharacterC171 : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            base.ReactOwnerEvent(base.Owner.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnOwnerTurnStarted));
            base.HandleOwnerEvent(base.Owner.TurnEnded, this.OnOwnerTurnEnded);
        }

        private IEnumerable<BattleAction> OnOwnerTurnStarted(UnitEventArgs args)
        {
            yield return base.BuffAction<Spirit>(Battle.ExileZone.Count, 0, 0, 0, 0.2f);
            yield return base.BuffAction<Firepower>(Battle.ExileZone.Count, 0, 0, 0, 0.2f);
        }

        private void OnOwnerTurnEnded(UnitEventArgs args)
        {
            this.React(base.DebuffAction<FirepowerNegative>(Battle.Player, Battle.ExileZone.Count, 0, 0, 0, true, 0.2f));
            // This is HpLose damage from the owner to itself. With 4 exiled cards the owner loses
            // 4 HP; with an empty exile zone the amount is 0.
            this.React(new DamageAction(base.Owner, base.Owner, DamageInfo.HpLose(Battle.ExileZone.Count, false), "Instant", GunType.Single));
        }
    }
}
