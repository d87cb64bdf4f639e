/*
 * Defines a counted status effect and its logic. At the end of the owner's turn, every living
 * enemy receives LockedOn equal to the player's missing HP. The effect removes itself when the
 * owner's next turn starts. The Def class supplies the configuration that the EntityLogic
 * attribute links to the logic class.
 */
using LBoL.ConfigData;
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
    public sealed class SampleCharacterC161Def : SampleCharacterStatusEffectTemplate
    {
        public override StatusEffectConfig MakeConfig()
        {
            var c = SampleCharacterStatusEffectTemplate.GetDefaultStatusEffectConfig();
            c.RelativeEffects = new List<string>() { "Spirit" };
            c.HasCount = true;
            return c;
        }
    }
    [EntityLogic(typeof(SampleCharacterC161Def))]
    public sealed class SampleCharacterC161 : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            base.ReactOwnerEvent(base.Owner.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnOwnerTurnStarted));
            base.HandleOwnerEvent(base.Owner.TurnEnded, this.OnOwnerTurnEnded);
        }

        private void OnOwnerTurnEnded(UnitEventArgs args)
        {
            // The player and the missing HP are recomputed for each enemy. With MaxHp 80 and Hp
            // 65, each enemy gets 15 LockedOn; at full HP the check skips every enemy.
            foreach (var enemy in Battle.AllAliveEnemies)
            {
                var player = Battle.Player;
                var count = player.MaxHp - player.Hp;
                if (player.Hp < player.MaxHp)
                {
                    this.React(new ApplyStatusEffectAction<LockedOn>(enemy, count));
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
