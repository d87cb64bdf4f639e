// Stand-in for the game's cards (LBoL.Core.Cards): the base card whose members the plug-in's
// cards override and call. Its own Actions attack for an Attack and defend for a Defense.
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;

namespace LBoL.Core.Cards
{
    public enum FriendToken { None, Active, Ultimate }

    public abstract class Card : GameEntity
    {
        public CardConfig Config { get; set; }
        public int InstanceId { get; internal set; }
        public bool IsUpgraded { get; internal set; }
        public CardZone Zone { get; internal set; }
        public Keyword Keywords { get; set; }
        public CardType CardType => Config.Type;
        public TargetType TargetType => Config.TargetType ?? TargetType.Nobody;

        private int? Pick(int? value, int? upgraded) => IsUpgraded ? upgraded ?? value : value;

        public int Value1 => Pick(Config.Value1, Config.UpgradedValue1) ?? 0;
        public int Value2 => Pick(Config.Value2, Config.UpgradedValue2) ?? 0;
        public DamageInfo Damage => DamageInfo.Attack(Pick(Config.Damage, Config.UpgradedDamage) ?? 0);
        protected virtual int AdditionalBlock => 0;
        public BlockInfo Block => new BlockInfo((Pick(Config.Block, Config.UpgradedBlock) ?? 0) + AdditionalBlock);
        public ShieldInfo Shield => new ShieldInfo(Pick(Config.Shield, Config.UpgradedShield) ?? 0);
        public ManaGroup Mana => Config.Mana ?? ManaGroup.Empty;
        public string GunName => Config.GunName;
        public Guns CardGuns { get; set; }
        public int GrowCount { get; set; }

        public ManaGroup ConfigCost => IsUpgraded ? Config.UpgradedCost ?? Config.Cost : Config.Cost;
        public ManaGroup BaseCost { get; set; }
        public ManaGroup TurnCostDelta { get; set; }
        public ManaGroup Cost => BaseCost + TurnCostDelta;
        public bool IsXCost => Config.IsXCost;
        public ManaGroup XCostRequiredMana => ConfigCost;

        /// <summary>The part of the pooled mana that an X cost takes; all of it unless a card says otherwise.</summary>
        public virtual ManaGroup GetXCostFromPooled(ManaGroup pooledMana) => pooledMana;

        /// <summary>How many times the amount of that colour (any colour: all mana) was paid beyond the required cost.</summary>
        protected int SynergyAmount(ManaGroup consumingMana, ManaColor color, int amount = 1)
        {
            var extra = consumingMana - XCostRequiredMana;
            return (color == ManaColor.Any ? extra.Amount : extra.GetValue(color)) / amount;
        }

        public int? DeckCounter { get; set; }
        public int? ToolPlayableTimes => Config.ToolPlayableTimes;
        public bool IsEthereal { get; set; }
        public bool IsExile { get; set; }
        public bool IsPlentiful { get; set; }
        public ManaGroup? PlentifulMana => Keywords.HasFlag(Keyword.Plentiful) ? Mana : null;

        public int Loyalty { get; set; }
        public int ConfigLoyalty => Pick(Config.Loyalty, Config.UpgradedLoyalty) ?? 0;
        public int PassiveCost => Pick(Config.PassiveCost, Config.UpgradedPassiveCost) ?? 0;
        public int ActiveCost => Pick(Config.ActiveCost, Config.UpgradedActiveCost) ?? 0;
        public int UltimateCost => Pick(Config.UltimateCost, Config.UpgradedUltimateCost) ?? 0;
        public bool Summoned { get; internal set; }
        public bool UltimateUsed { get; set; }
        public FriendToken FriendToken { get; internal set; }

        protected RandomGen BattleRng => GameRun.BattleRng;

        /// <summary>Sets the card up from its config.</summary>
        public virtual void Initialize()
        {
            Config = CardConfig.FromId(Id);
            Keywords = IsUpgraded ? Config.UpgradedKeywords : Config.Keywords;
            if (!Config.IsXCost)
            {
                BaseCost = ConfigCost;
                TurnCostDelta = ManaGroup.Empty;
            }
            DeckCounter = ToolPlayableTimes;
            if (CardType == CardType.Friend)
            {
                Loyalty = ConfigLoyalty;
            }
            IsPlentiful = PlentifulMana.HasValue;
            IsExile = Keywords.HasFlag(Keyword.Exile);
        }

        internal void EnterBattle(BattleController battle)
        {
            Battle = battle;
            GameRun = battle.GameRun;
            OnEnterBattle(battle);
        }

        protected virtual void OnEnterBattle(BattleController battle) { }

        protected void ReactBattleEvent<T>(GameEvent<T> gameEvent, EventSequencedReactor<T> reactor, GameEventPriority priority = GameEventPriority.Default) where T : GameEventArgs =>
            SubscribeReactor(gameEvent, reactor, priority);

        /// <summary>An unsummoned friend summons; any other card does its Actions.</summary>
        internal IEnumerable<BattleAction> GetActions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition, bool summoning) =>
            summoning ? SummonActions(selector, consumingMana, precondition) : Actions(selector, consumingMana, precondition);

        protected virtual IEnumerable<BattleAction> SummonActions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            Summoned = true;
            yield return new PerformAction($"{Id} is summoned");
        }

        protected virtual IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            if (CardType == CardType.Attack) yield return AttackAction(selector);
            if (CardType == CardType.Defense) yield return DefenseAction();
        }

        /// <summary>Where the card goes after its play: exile, removed (Ability), back to the hand
        /// (summoned friend) or the discard pile.</summary>
        public virtual IEnumerable<BattleAction> AfterUseAction()
        {
            if (IsExile) yield return new MoveCardAction(this, CardZone.Exile);
            else if (CardType == CardType.Ability) yield return new RemoveCardAction(this);
            else if (CardType == CardType.Friend && Summoned) yield return new MoveCardAction(this, CardZone.Hand);
            else yield return new MoveCardAction(this, CardZone.Discard);
        }

        public virtual IEnumerable<BattleAction> OnDraw() { yield break; }

        public virtual IEnumerable<BattleAction> OnTurnStartedInHand() { yield break; }

        public virtual IEnumerable<BattleAction> OnTurnEndingInHand() { yield break; }

        public virtual IEnumerable<BattleAction> GetPassiveActions() { yield break; }

        public BattleAction SkillAnime => new PerformAction($"{Id} skill animation");

        public BattleAction AttackAction(UnitSelector selector, string gunName = null) =>
            new DamageAction(Battle.Player, selector.GetUnits(Battle), Damage, gunName ?? GunName);

        public BattleAction AttackAction(UnitSelector selector, GunPair gun) => AttackAction(selector, gun.GunName);

        public BattleAction AttackAction(Unit target, string gunName = null) => AttackAction(target, Damage, gunName ?? GunName);

        public BattleAction AttackAction(Unit target, DamageInfo damage, string gunName) =>
            new DamageAction(Battle.Player, target, damage, gunName);

        public BattleAction AttackAction(IEnumerable<Unit> targets, string gunName, DamageInfo damage) =>
            new DamageAction(Battle.Player, targets, damage, gunName);

        public BattleAction DefenseAction(bool cast = true) => DefenseAction(Block.Block, Shield.Shield, BlockShieldType.Normal, cast);

        public BattleAction DefenseAction(int block, int shield, BlockShieldType type = BlockShieldType.Normal, bool cast = true) =>
            new CastBlockShieldAction(Battle.Player, block, shield, type, cast);

        public BattleAction SacrificeAction(int life) =>
            new DamageAction(Battle.Player, Battle.Player, DamageInfo.HpLose(life), "Sacrifice");

        public BattleAction BuffAction<T>(int level = 0, int duration = 0, int limit = 0, int count = 0, float occupationTime = 0.15f) where T : StatusEffect =>
            new ApplyStatusEffectAction<T>(Battle.Player, level, duration, count, limit, occupationTime);

        public BattleAction DebuffAction<T>(Unit target, int level = 0, int duration = 0, int limit = 0, int count = 0, bool startAutoDecreasing = true, float occupationTime = 0.15f) where T : StatusEffect =>
            new ApplyStatusEffectAction<T>(target, level, duration, count, limit, occupationTime, startAutoDecreasing);

        public override string ToString() => IsUpgraded ? Id + "+" : Id;
    }
}

namespace LBoL.EntityLib.Cards
{
    public abstract class LimitedStopTimeCard : LBoL.Core.Cards.Card
    {
        public bool Limited { get; set; }
    }
}
