/*
 * Defines an ultimate skill that hits every living enemy four times. The definition class starts
 * from the shared default ultimate config and sets its damage, and the logic class, linked to it
 * by the EntityLogic attribute, sets its target type and gun in the constructor. When the skill is
 * used, it yields a spell banner and then the four damage actions in order.
 */
using HarmonyLib;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.Battle;
using LBoL.EntityLib.Cards;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Resource;
using LBoL.Core.StatusEffects;
using LBoL.Core.Battle.BattleActions;
using System.Collections.Generic;
using System.Linq;
using SampleCharacterMod.GunName;
using UnityEngine;
using SampleCharacterMod.Config;
using SampleCharacterMod.Localization;
using SampleCharacterMod.ImageLoader;

namespace SampleCharacterMod.SampleCharacterUlt
{
    public sealed class SampleCharacterUltADef : SampleCharacterUltTemplate
    {
        // If you want to create an Ultimate Skill from scratch
        public override UltimateSkillConfig MakeConfig()
        {
            UltimateSkillConfig c = GetDefaulUltConfig();
            // Custom config here
            c.Damage = 8;
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterUltADef))]
    public sealed class SampleCharacterUltA : UltimateSkill
    {
        public SampleCharacterUltA()
        {
            // With all enemies as the target, Actions never reads the selector and hits the live
            // enemy list instead.
            this.TargetType = TargetType.AllEnemies;
            this.GunName = 4158.GetGunFromId();
        }

        protected override IEnumerable<BattleAction> Actions(UnitSelector selector)
        {
            // Show the spell name above the player
            yield return PerformAction.Spell(base.Battle.Player, "无念无想的境界");
            //Deal a certain amount of damage to all living enemies
            yield return new DamageAction(this.Owner, base.Battle.AllAliveEnemies, this.Damage, "ETenshiShoot2", GunType.Single);
            // Only the first hit uses the named shooting effect; this hit and the two after it use
            // the instant effect.
            yield return new DamageAction(this.Owner, base.Battle.AllAliveEnemies, this.Damage, "Instant", GunType.Single);
            yield return new DamageAction(this.Owner, base.Battle.AllAliveEnemies, this.Damage, "Instant", GunType.Single);
            yield return new DamageAction(this.Owner, base.Battle.AllAliveEnemies, this.Damage, "Instant", GunType.Single);
        }
    }
}
