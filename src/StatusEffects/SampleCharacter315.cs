/*
 * Defines a status effect that cancels its owner's first death and sets the player's HP and max HP
 * to the player's max HP. After that, it applies a next-turn-lose-game effect to the player at
 * each of the player's turn starts. Highlight doubles as the one-shot flag: OnAdded sets it true,
 * OnDying spends it, and OnturnStarted checks it.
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
using LBoL.Base.Extensions;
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
using LBoL.EntityLib.StatusEffects.Neutral.Black;

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacter315Def : SampleCharacterStatusEffectTemplate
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

    [EntityLogic(typeof(SampleCharacter315Def))]
    public sealed class SampleCharacter315 : StatusEffect
    {
		protected override void OnAdded(Unit unit)
		{
			// A plain handler is used here because the death must be cancelled directly on the
			// args rather than through queued actions.
			HandleOwnerEvent<DieEventArgs>(Owner.Dying, new GameEventHandler<DieEventArgs>(OnDying));
			// This subscribes to the player's turn start, not the owner's, even though it is
			// registered as an owner event.
			ReactOwnerEvent<UnitEventArgs>(Battle.Player.TurnStarted, new EventSequencedReactor<UnitEventArgs>(OnturnStarted));
			this.Highlight = true;
		}

		private void OnDying(DieEventArgs args)
		{
			if (Highlight)
			{
				args.CancelBy(this);
				// The player's max HP is used for both values, even when the owner being saved is
				// another unit.
				GameRun.SetHpAndMaxHp(Battle.Player.MaxHp, Battle.Player.MaxHp, false);
				Highlight = false;
			}
		}

		private IEnumerable<BattleAction> OnturnStarted(GameEventArgs args)
		{
			if (!this.Highlight)
			{
				// Reached only after the death cancel has been spent, since only OnDying clears
				// Highlight.
				yield return new ApplyStatusEffectAction<NextTurnLoseGame>(Battle.Player, 0, 0, 0, 0, 0.2f, true);
			}
		}

	}
}
