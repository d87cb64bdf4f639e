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
using UnityEngine;
using SampleCharacterMod.GunName;
using SampleCharacterMod.Config;
using SampleCharacterMod.Localization;
using SampleCharacterMod.ImageLoader;
using SampleCharacterMod.StatusEffects;

namespace SampleCharacterMod.SampleCharacterUlt
{
    // Basic Ult
    // See Template file for shared properties
    public sealed class SampleCharacterUltBDef : SampleCharacterUltTemplate
    {
        // If you want to create an Ultimate Skill from scratch
        public override UltimateSkillConfig MakeConfig()
        {
            // A single 30-damage hit. Weak is listed only so that it appears beside the
            // description.
            UltimateSkillConfig c = GetDefaulUltConfig();
            // Custom config here
            c.Damage = 30;
            // Status effects shown alongside the ultimate's description.
            c.RelativeEffects = new List<string> { nameof(Weak) };
            return c;
        }
    }

    /// <summary>
    /// EntityLogic binds this behaviour to the config from SampleCharacterUltBDef.
    /// </summary>
    [EntityLogic(typeof(SampleCharacterUltBDef))]
    public sealed class SampleCharacterUltB : UltimateSkill
    {
        public SampleCharacterUltB()
        {
            this.TargetType = TargetType.SingleEnemy;
            this.GunName = 4158.GetGunFromId();
        }

        protected override IEnumerable<BattleAction> Actions(UnitSelector selector)
        {
            // Show the spell name above the player
            yield return PerformAction.Spell(base.Battle.Player, "无念无想的境界");

            // TargetType is SingleEnemy, so the selector yields the one enemy the player picked.
            EnemyUnit enemy = selector.GetEnemy(base.Battle);

            // Removes 'positive' status effects on this specific enemy when used
            foreach (StatusEffect se in new List<StatusEffect>(enemy.StatusEffects.Where((StatusEffect se) => se.Type == LBoL.Base.StatusEffectType.Positive)))
            {
                // The matching effects are copied into a new list first, because removing them
                // while enumerating enemy.StatusEffects directly would change the collection
                // mid-loop. Only Positive effects are stripped, and all removals finish before the
                // damage lands.
                yield return new RemoveStatusEffectAction(se, true, 0.1f);
            }

            // Deal a certain amount of damage
            yield return new DamageAction(this.Owner, enemy, this.Damage, "ETenshiShoot1", GunType.Single);
        }
    }
}
