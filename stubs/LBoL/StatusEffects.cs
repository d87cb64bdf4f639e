// Stand-in for the game's status effects (LBoL.Core.StatusEffects): the base class that the
// plug-in's effects derive from, and the game's own effects, which hold Level, Duration and Count
// and change no numbers.
using System;
using LBoL.Base;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Units;

namespace LBoL.Core.StatusEffects
{
    public abstract class StatusEffect : GameEntity
    {
        public Unit Owner { get; private set; }
        public int Level { get; set; }
        public int Duration { get; set; }
        public int Count { get; set; }
        public bool Highlight { get; set; }

        /// <summary>The type from the plug-in's config; the game's own effects are Positive unless they are debuffs.</summary>
        public virtual StatusEffectType Type =>
            Library.StatusEffectConfigs.TryGetValue(Id, out var config) ? config.Type : StatusEffectType.Positive;

        internal void Add(Unit owner, BattleController battle)
        {
            Owner = owner;
            Battle = battle;
            GameRun = battle.GameRun;
            OnAdded(owner);
        }

        protected virtual void OnAdded(Unit unit) { }

        protected void HandleOwnerEvent<T>(GameEvent<T> gameEvent, GameEventHandler<T> handler, GameEventPriority priority = GameEventPriority.Default) where T : GameEventArgs =>
            Subscribe(gameEvent, args => handler(args), priority);

        protected void ReactOwnerEvent<T>(GameEvent<T> gameEvent, EventSequencedReactor<T> reactor, GameEventPriority priority = GameEventPriority.Default) where T : GameEventArgs =>
            SubscribeReactor(gameEvent, reactor, priority);

        /// <summary>Queues the action, to be resolved right after the running action.</summary>
        protected void React(BattleAction action) => Battle.React(new[] { action }, this);

        public BattleAction BuffAction<T>(int level = 0, int duration = 0, int limit = 0, int count = 0, float occupationTime = 0.15f) where T : StatusEffect =>
            new ApplyStatusEffectAction<T>(Owner, level, duration, count, limit, occupationTime);

        public BattleAction DebuffAction<T>(Unit target, int level = 0, int duration = 0, int limit = 0, int count = 0, bool startAutoDecreasing = true, float occupationTime = 0.15f) where T : StatusEffect =>
            new ApplyStatusEffectAction<T>(target, level, duration, count, limit, occupationTime, startAutoDecreasing);

        public override string ToString() => $"{Id} {Level}/{Duration} count {Count}";
    }

    public abstract class NegativeStatusEffect : StatusEffect
    {
        public override StatusEffectType Type => StatusEffectType.Negative;
    }

    /// <summary>A status effect that comes with an extra turn; the battle removes it when the extra
    /// turn in which it was activating ends.</summary>
    public abstract class ExtraTurnPartner : StatusEffect
    {
        public bool ThisTurnActivating { get; protected set; }
    }

    public sealed class Grace : StatusEffect { }
    public sealed class Graze : StatusEffect { }
    /// <summary>
    /// Firepower has an empty body in this stub, so attack damage is unchanged; in the game,
    /// Firepower adds its level to the damage of the owner's attacks.
    /// </summary>
    public sealed class Firepower : StatusEffect { }
    /// <summary>
    /// Spirit has an empty body in this stub, so block and shield are unchanged; in the game,
    /// Spirit adds its level to the block and shield the owner gains.
    /// </summary>
    public sealed class Spirit : StatusEffect { }
    public sealed class Invincible : StatusEffect { }
    public sealed class Electric : StatusEffect { }
    public sealed class NextAttackUp : StatusEffect { }
    public sealed class NextTurnGainBlock : StatusEffect { }
    public sealed class NextTurnGainGraze : StatusEffect { }
    public sealed class NextTurnGainShield : StatusEffect { }
    public sealed class TempElectric : StatusEffect { }
    public sealed class Vampire : StatusEffect { }
    public sealed class Reflect : StatusEffect { }
    public sealed class Burst : StatusEffect { }
    public sealed class Amulet : StatusEffect { }
    public sealed class DoubleLianhuadieSe : StatusEffect { }
    public sealed class BoliDajiejieSe : StatusEffect { }
    public sealed class AutoQumobangSe : StatusEffect { }
    public sealed class BoliPhantomSe : StatusEffect { }
    public sealed class DanceAroundLakeSe : StatusEffect { }
    public sealed class EvilTuiZhiSe : StatusEffect { }
    public sealed class FreeFlySe : StatusEffect { }
    public sealed class HuanxiangBlockSe : StatusEffect { }
    public sealed class JiangshenSe : StatusEffect { }
    public sealed class MomentPowerSe : StatusEffect { }
    public sealed class ReimuEvilTerminatorSe : StatusEffect { }
    public sealed class ReimuFestivalSe : StatusEffect { }
    public sealed class ReimuFreeAttackSe : StatusEffect { }
    public sealed class ReimuGraceSe : StatusEffect { }
    public sealed class ReimuShrineSe : StatusEffect { }
    public sealed class ReimuSilenceSe : StatusEffect { }
    public sealed class ReverseJiejieSe : StatusEffect { }
    public sealed class SenluoJiejieSe : StatusEffect { }
    public sealed class TaijiLiangyiSe : StatusEffect { }
    public sealed class YinyangXueyinSe : StatusEffect { }
    public sealed class LearnAstrologySe : StatusEffect { }
    public sealed class MasterOfCollectionSe : StatusEffect { }
    public sealed class PoisonPotionSe : StatusEffect { }
    public sealed class PotionBaseDamageSe : StatusEffect { }
    public sealed class PotionDefenseSe : StatusEffect { }
    public sealed class PotionJungleSe : StatusEffect { }
    public sealed class SolarSystemSe : StatusEffect { }
    public sealed class SplitPotionSe : StatusEffect { }
    public sealed class UpgradePotionSe : StatusEffect { }
    public sealed class ColdPotionSe : StatusEffect { }
    public sealed class AutoKnifeSe : StatusEffect { }
    public sealed class BladePowerSe : StatusEffect { }
    public sealed class DangerousMagicianSe : StatusEffect { }
    public sealed class EvilMaidDoubleAttack : StatusEffect { }
    public sealed class EvilMaidSe : StatusEffect { }
    public sealed class GainKnifeSe : StatusEffect { }
    public sealed class KnifeDamageUpSe : StatusEffect { }
    public sealed class KnifeWithLockedOn : StatusEffect { }
    public sealed class MihuanJackSe : StatusEffect { }
    public sealed class PerfectServantUSe : StatusEffect { }
    public sealed class PerfectServantWSe : StatusEffect { }
    public sealed class SakuyaInvestigateSe : StatusEffect { }
    public sealed class SakuyaKillerSe : StatusEffect { }
    public sealed class SilverBladeSe : StatusEffect { }
    public sealed class SpecialClockSe : StatusEffect { }
    public sealed class StopTimeSe : StatusEffect { }
    public sealed class TimeAuraSe : StatusEffect { }
    public sealed class TimeMagicSe : StatusEffect { }
    public sealed class ColdHeartedSe : StatusEffect { }
    public sealed class ColdUp : StatusEffect { }
    public sealed class ExtraBlizzard : StatusEffect { }
    public sealed class ExtraDraw : StatusEffect { }
    public sealed class FairyTreeSe : StatusEffect { }
    public sealed class ForeverCoolSe : StatusEffect { }
    public sealed class FreezeBulletSe : StatusEffect { }
    public sealed class FriendDrawSe : StatusEffect { }
    public sealed class FrostArmor : StatusEffect { }
    public sealed class FrozenThroneSe : StatusEffect { }
    public sealed class IceMatrixSe : StatusEffect { }
    public sealed class Immune : StatusEffect { }
    public sealed class MaidFriendSe : StatusEffect { }
    public sealed class MaxHandSe : StatusEffect { }
    public sealed class MinengZhuruSe : StatusEffect { }
    public sealed class MoreFriendsSe : StatusEffect { }
    public sealed class NextTurnColdAll : StatusEffect { }
    public sealed class StarFriendSe : StatusEffect { }
    public sealed class SummerFlowerSe : StatusEffect { }
    public sealed class WhiteWorldSe : StatusEffect { }
    public sealed class ButterflyDreamSe : StatusEffect { }
    public sealed class GainInspirationSe : StatusEffect { }
    public sealed class Inspiration : StatusEffect { }
    public sealed class KoishiDnaSe : StatusEffect { }
    public sealed class KoishiPhoneSe : StatusEffect { }
    public sealed class LunaticPassionSe : StatusEffect { }
    public sealed class MoodChangeBlockSe : StatusEffect { }
    public sealed class NextTurnPassion : StatusEffect { }
    public sealed class PassionDrawSe : StatusEffect { }
    public sealed class SelfControlSe : StatusEffect { }
    public sealed class UpgradePeace : StatusEffect { }
    public sealed class BailianBlackSe : StatusEffect { }
    public sealed class DreamExpressSe : StatusEffect { }
    public sealed class GrimoireStudySe : StatusEffect { }
    public sealed class ShannvAbilitySe : StatusEffect { }
    public sealed class MoreDraw : StatusEffect { }
    public sealed class YonglinCardSe : StatusEffect { }
    public sealed class CommonFireSe : StatusEffect { }
    public sealed class HuiyeManaSe : StatusEffect { }
    public sealed class RangziFanshuSe : StatusEffect { }
    public sealed class BailianFireSe : StatusEffect { }
    public sealed class JinziDoppelgangerSe : StatusEffect { }
    public sealed class YukariFriendSe : StatusEffect { }
    public sealed class ZhenmiaowanAbilitySe : StatusEffect { }
    public sealed class MeihongFireSe : StatusEffect { }
    public sealed class MeihongPowerSe : StatusEffect { }
    public sealed class BailianMagicSe : StatusEffect { }
    public sealed class BlackPoisonSe : StatusEffect { }
    public sealed class HekaHellRainSe : StatusEffect { }
    public sealed class KokoroDanceSe : StatusEffect { }
    public sealed class MeilingAbilitySe : StatusEffect { }
    public sealed class ModuoluoFireSe : StatusEffect { }
    public sealed class RainbowMarketSe : StatusEffect { }
    public sealed class RinDrawSe : StatusEffect { }
    public sealed class SanaeSummonGodSe : StatusEffect { }
    public sealed class SeeFengshuiSe : StatusEffect { }
    public sealed class TianziRockSe : StatusEffect { }
    public sealed class TodayYesterdaySe : StatusEffect { }
    public sealed class YachieDefendSe : StatusEffect { }
    public sealed class YinyangQueenSe : StatusEffect { }
    public sealed class YonglinUpgradeSe : StatusEffect { }
    public sealed class YouxiangWakeSe : StatusEffect { }
    public sealed class ZhenmiaowanAttackSe : StatusEffect { }
    public sealed class LoseSpiritSe : StatusEffect { }
    public sealed class MoonWorldSe : StatusEffect { }
    public sealed class YukariFlyObjectSe : StatusEffect { }
    public sealed class TempFirepower : StatusEffect { }
    public sealed class TempSpirit : StatusEffect { }
    public sealed class Charging : StatusEffect { }
    public sealed class ExtraTurn : StatusEffect { }
    public sealed class Servant : StatusEffect { }
    public sealed class BurstUpgrade : StatusEffect { }
    public sealed class LightingModule : StatusEffect { }
    public sealed class Barrier : StatusEffect { }

    // The game's debuffs.
    public sealed class Drowning : NegativeStatusEffect { }
    public sealed class FirepowerNegative : NegativeStatusEffect { }
    public sealed class Fragil : NegativeStatusEffect { }
    public sealed class LockedOn : NegativeStatusEffect { }
    public sealed class NextTurnLoseGame : NegativeStatusEffect { }
    public sealed class Poison : NegativeStatusEffect { }
    public sealed class SpiritNegative : NegativeStatusEffect { }
    public sealed class TempFirepowerNegative : NegativeStatusEffect { }
    public sealed class TimeIsLimited : NegativeStatusEffect { }
    /// <summary>
    /// Vulnerable has an empty body in this stub, so the owner takes damage as usual; in the game,
    /// a Vulnerable unit takes more damage from attacks.
    /// </summary>
    public sealed class Vulnerable : NegativeStatusEffect { }
    /// <summary>
    /// Weak has an empty body in this stub, so the owner's attacks keep their damage; in the game,
    /// a Weak unit deals less attack damage.
    /// </summary>
    public sealed class Weak : NegativeStatusEffect { }
}
