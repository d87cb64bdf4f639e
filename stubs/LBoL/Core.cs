// Stand-in for the game (LBoL.Core): entities, events, damage, the run and the Library of
// registered entities.
using System;
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;

namespace LBoL.Core
{
    public enum ActionCause { None, Card, StatusEffect, UltimateSkill, Turn }

    public enum CardZone { None, Draw, Hand, Discard, Exile, PlayArea }

    public enum GunType { Single }

    public enum GameEventPriority { Default = 0 }

    public delegate void GameEventHandler<in T>(T args) where T : GameEventArgs;

    public delegate IEnumerable<BattleAction> EventSequencedReactor<in T>(T args) where T : GameEventArgs;

    /// <summary>An event: its subscribers run in priority order (lower first) when it is raised.</summary>
    public sealed class GameEvent<T> where T : GameEventArgs
    {
        private readonly List<(object Owner, int Priority, Action<T> Handler)> subscribers = new List<(object, int, Action<T>)>();

        internal void Add(object owner, GameEventPriority priority, Action<T> handler) =>
            subscribers.Add((owner, (int)priority, handler));

        internal void Remove(object owner) => subscribers.RemoveAll(s => s.Owner == owner);

        public void Execute(T args)
        {
            foreach (var s in subscribers.OrderBy(s => s.Priority).ToList())
            {
                if (subscribers.Contains(s)) s.Handler(args);
            }
        }
    }

    /// <summary>A card, status effect or ultimate skill. Its Id is its class name.</summary>
    public abstract class GameEntity
    {
        public string Id => GetType().Name;

        public GameRun GameRun { get; internal set; }

        public BattleController Battle { get; internal set; }

        private readonly List<Action> unsubscribers = new List<Action>();

        /// <summary>Runs the handler at once when the event is raised.</summary>
        internal void Subscribe<T>(GameEvent<T> gameEvent, Action<T> handler, GameEventPriority priority) where T : GameEventArgs
        {
            gameEvent.Add(this, priority, handler);
            unsubscribers.Add(() => gameEvent.Remove(this));
        }

        /// <summary>Collects the reactor's actions, to be resolved right after the running action.</summary>
        internal void SubscribeReactor<T>(GameEvent<T> gameEvent, EventSequencedReactor<T> reactor, GameEventPriority priority) where T : GameEventArgs =>
            Subscribe(gameEvent, args => Battle.React(reactor(args), this), priority);

        internal void ReleaseHandlers()
        {
            unsubscribers.ForEach(u => u());
            unsubscribers.Clear();
        }

        /// <summary>
        /// This stub only writes a log line, and does nothing outside a battle, while the game's
        /// method also signals its UI to show the entity activating.
        /// </summary>
        public void NotifyActivating() => Battle?.Log($"{Id} activates");

        public override string ToString() => Id;
    }

    public abstract class GameEventArgs
    {
        public bool IsCanceled { get; private set; }

        public object CancelSource { get; private set; }

        public void CancelBy(object source) { IsCanceled = true; CancelSource = source; }

        public List<object> Modifiers { get; } = new List<object>();

        public void AddModifier(object modifier) => Modifiers.Add(modifier);

        protected virtual string GetBaseDebugString() => GetType().Name;

        public override string ToString() => GetBaseDebugString();
    }

    public class UnitEventArgs : GameEventArgs
    {
        public Unit Unit { get; internal set; }
    }

    public class DamageEventArgs : GameEventArgs
    {
        public Unit Source { get; internal set; }
        public Unit Target { get; internal set; }
        public DamageInfo DamageInfo { get; set; }
        public ActionCause Cause { get; internal set; }
        public GameEntity ActionSource { get; internal set; }
    }

    public sealed class DamageDealingEventArgs : DamageEventArgs { }

    public sealed class StatisticalDamageEventArgs : GameEventArgs
    {
        /// <summary>Each target hit by the action, with its damage events.</summary>
        public IReadOnlyDictionary<Unit, IReadOnlyList<DamageEventArgs>> ArgsTable { get; internal set; }
        public ActionCause Cause { get; internal set; }
        public GameEntity ActionSource { get; internal set; }
    }

    public sealed class DieEventArgs : GameEventArgs
    {
        public Unit Unit { get; internal set; }
        public GameEntity DieSource { get; internal set; }
    }

    public sealed class CardEventArgs : GameEventArgs
    {
        public Card Card { get; internal set; }
        public ActionCause Cause { get; internal set; }
    }

    public sealed class CardUsingEventArgs : GameEventArgs
    {
        public Card Card { get; internal set; }
        public UnitSelector Selector { get; internal set; }
        public ManaGroup ConsumingMana { get; internal set; }
    }

    /// <summary>Damage of one hit. Damage is what reaches HP once block and shield took their part.</summary>
    public struct DamageInfo
    {
        public float Damage { get; set; }
        public float DamageBlocked { get; set; }
        public float DamageShielded { get; set; }
        public DamageType DamageType { get; set; }

        public float Amount => Damage + DamageBlocked + DamageShielded;

        public static DamageInfo Attack(float damage) => new DamageInfo { Damage = damage, DamageType = DamageType.Attack };

        public static DamageInfo Reaction(float damage) => new DamageInfo { Damage = damage, DamageType = DamageType.Reaction };

        /// <summary>
        /// This stub ignores dontBreakPerfect and keeps no such flag on the hit, while the game's
        /// DamageInfo.HpLose stores it on the DamageInfo it returns.
        /// </summary>
        public static DamageInfo HpLose(float damage, bool dontBreakPerfect = false) => new DamageInfo { Damage = damage, DamageType = DamageType.HpLose };

        public DamageInfo MultiplyBy(float multiplier)
        {
            var info = this;
            info.Damage = Damage * multiplier;
            return info;
        }

        public override string ToString() => $"{Damage} {DamageType}";
    }

    public struct BlockInfo
    {
        public BlockInfo(int block, BlockShieldType type = BlockShieldType.Normal) { Block = block; Type = type; }

        public int Block { get; }
        public BlockShieldType Type { get; }
    }

    public struct ShieldInfo
    {
        public ShieldInfo(int shield, BlockShieldType type = BlockShieldType.Normal) { Shield = shield; Type = type; }

        public int Shield { get; }
        public BlockShieldType Type { get; }
    }

    public sealed class GunPair
    {
        public GunPair(string gunName, GunType gunType) { GunName = gunName; GunType = gunType; }

        public string GunName { get; }
        public GunType GunType { get; }
    }

    /// <summary>The shots of one play: each pair is one hit.</summary>
    public sealed class Guns
    {
        public Guns() { }

        public Guns(string gunName, int times, bool multi)
        {
            for (var i = 0; i < times; i++) Add(gunName);
        }

        public List<GunPair> GunPairs { get; } = new List<GunPair>();

        public void Add(string gunName) => GunPairs.Add(new GunPair(gunName, GunType.Single));
    }

    public sealed class GameRunStats
    {
        public List<string> Stages { get; } = new List<string>();
    }

    /// <summary>A run: the player, the deck, money, power and the seeded random source.</summary>
    public sealed class GameRun
    {
        public GameRun(int seed, PlayerUnit player)
        {
            BattleRng = new RandomGen(seed);
            Player = player;
            Stats.Stages.Add("Stage1");
        }

        public PlayerUnit Player { get; }
        public RandomGen BattleRng { get; }
        public GameRunStats Stats { get; } = new GameRunStats();
        public int _stageIndex;
        public int Money { get; internal set; }
        public int Power { get; internal set; }
        public int SynergyAdditionalCount { get; set; }
        public List<Card> BaseDeck { get; } = new List<Card>();
        public BattleController Battle { get; internal set; }

        private int nextInstanceId = 1;

        internal int NewInstanceId() => nextInstanceId++;

        public void SetHpAndMaxHp(int hp, int maxHp, bool showLog = true)
        {
            Player.MaxHp = maxHp;
            Player.Hp = Math.Min(hp, maxHp);
            Battle?.Log($"{Player} HP set to {Player.Hp}/{Player.MaxHp}");
        }

        public void LoseMoney(int money)
        {
            Money -= money;
            Battle?.Log($"Lose {money} money -> {Money}");
        }

        public Card AddDeckCard(Card card)
        {
            card.InstanceId = NewInstanceId();
            card.GameRun = this;
            BaseDeck.Add(card);
            return card;
        }

        public Card GetDeckCardByInstanceId(int instanceId) => BaseDeck.FirstOrDefault(c => c.InstanceId == instanceId);

        public void RemoveDeckCard(Card card)
        {
            BaseDeck.Remove(card);
            Battle?.Log($"{card} leaves the deck");
        }
    }

    /// <summary>The registered entities by Id: their logic type, config, texts and image.</summary>
    public static class Library
    {
        public static Dictionary<string, Type> Types { get; } = new Dictionary<string, Type>();
        public static Dictionary<string, CardConfig> CardConfigs { get; } = new Dictionary<string, CardConfig>();
        public static Dictionary<string, StatusEffectConfig> StatusEffectConfigs { get; } = new Dictionary<string, StatusEffectConfig>();
        public static Dictionary<string, UltimateSkillConfig> UltimateSkillConfigs { get; } = new Dictionary<string, UltimateSkillConfig>();
        public static Dictionary<string, IReadOnlyDictionary<string, string>> Texts { get; } = new Dictionary<string, IReadOnlyDictionary<string, string>>();
        public static Dictionary<string, object> Images { get; } = new Dictionary<string, object>();

        /// <summary>Empties the Library, as at the start of the game.</summary>
        public static void Clear()
        {
            Types.Clear(); CardConfigs.Clear(); StatusEffectConfigs.Clear(); UltimateSkillConfigs.Clear(); Texts.Clear(); Images.Clear();
        }

        public static Card CreateCard(string id, bool upgraded = false)
        {
            var card = (Card)Activator.CreateInstance(Types[id]);
            card.IsUpgraded = upgraded;
            card.Initialize();
            return card;
        }

        public static Card[] CreateCards<T>(int count, bool upgraded) where T : Card =>
            Enumerable.Range(0, count).Select(_ => CreateCard(typeof(T).Name, upgraded)).ToArray();

        public static UltimateSkill CreateUltimateSkill(string id) => (UltimateSkill)Activator.CreateInstance(Types[id]);

        /// <summary>A status effect type by name: one the plug-in registered, or one of the game's own.</summary>
        public static Type FindStatusEffectType(string name) =>
            StatusEffectConfigs.ContainsKey(name) ? Types[name]
            : typeof(StatusEffect).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract && typeof(StatusEffect).IsAssignableFrom(t));
    }

    /// <summary>An ultimate skill of the player: its Damage comes from its config.</summary>
    public abstract class UltimateSkill : GameEntity
    {
        public TargetType TargetType { get; protected set; }

        public string GunName { get; protected set; }

        public UltimateSkillConfig Config => Library.UltimateSkillConfigs[Id];

        public DamageInfo Damage => DamageInfo.Attack(Config.Damage);

        public Unit Owner => Battle.Player;

        protected abstract IEnumerable<BattleAction> Actions(UnitSelector selector);

        internal IEnumerable<BattleAction> GetActions(UnitSelector selector) => Actions(selector);
    }
}
