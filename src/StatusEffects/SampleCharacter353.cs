/*
 * Defines a status effect that heals the player by 3 each time the unit carrying it receives
 * damage. The definition class takes the shared default config, adds a counter and lists Spirit as
 * related. The logic class subscribes to the unit's damage event in OnAdded and queues the heal
 * through React.
 */
using HarmonyLib;
using System.Collections.Generic;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using UnityEngine;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.StatusEffects;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.EntityLib.StatusEffects.Enemy;
using LBoL.EntityLib.StatusEffects.Basic;
using LBoL.EntityLib.Cards;
using LBoL.EntityLib.Cards.Character.Cirno;
using LBoL.Presentation;
using LBoL.Presentation.UI.Panels;
using LBoL.Presentation.UI.Widgets;
using SampleCharacterMod.Config;
using SampleCharacterMod.Localization;
using SampleCharacterMod.ImageLoader;
using LBoL.EntityLib.StatusEffects.Neutral.NoColor;

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacter353Def : SampleCharacterStatusEffectTemplate
    {
        // SE have a few diffrences than Cards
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

    [EntityLogic(typeof(SampleCharacter353Def))]
    public sealed class SampleCharacter353 : StatusEffect
    {
        protected override void OnAdded(Unit unit)
        {
            // This listens on the unit passed to OnAdded, while the heal always goes to the
            // player, so the two differ if the effect sits on an enemy.
            base.HandleOwnerEvent<DamageEventArgs>(unit.DamageReceived, new GameEventHandler<DamageEventArgs>(this.OnDamageReceived));
        }

        private void OnDamageReceived(DamageEventArgs args)
        {
            // The heal is a flat 3: neither the damage amount nor the effect's count is read.
            this.React(new HealAction(Battle.Player, Battle.Player, 3));
        }
    }
}
