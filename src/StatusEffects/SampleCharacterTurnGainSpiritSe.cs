using System.Collections.Generic;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoLEntitySideloader.Attributes;

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterTurnGainSpiritSeDef : SampleCharacterStatusEffectTemplate
    {
        public override StatusEffectConfig MakeConfig()
        {
            var c = GetDefaultStatusEffectConfig();
            // Status effects shown alongside this one's description.
            c.RelativeEffects = new List<string>()
            {
                nameof(Spirit),
            };
            c.HasCount = true;
            return c;
        }
    }

    /// <summary>
    /// Applied by SampleCharacterHeal: Level is the heal and Count the Spirit given at the start of
    /// each of the owner's turns.
    /// </summary>
    [EntityLogic(typeof(SampleCharacterTurnGainSpiritSeDef))]
    public sealed class SampleCharacterTurnGainSpiritSe : StatusEffect
    {
        protected override void OnAdded(Unit unit)
        {
            base.ReactOwnerEvent(base.Owner.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnOwnerTurnStarted));
        }

        private IEnumerable<BattleAction> OnOwnerTurnStarted(UnitEventArgs args)
        {
            NotifyActivating();
            yield return new HealAction(base.Owner, base.Owner, base.Level);
            yield return base.BuffAction<Spirit>(base.Count, 0, 0, 0, 0.2f);
        }
    }
}
