// Stand-in for the game's battle (LBoL.Core.Battle): turns, zones, mana, card play and the
// resolution of actions and of the reactions that events collect while an action runs.
using System;
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using LBoL.Core.Randoms;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;

namespace LBoL.Core.Battle
{
    public abstract class BattleAction
    {
        public GameEntity Source { get; internal set; }
        public ActionCause Cause { get; internal set; }

        internal abstract void Execute(BattleController battle);
    }

    public abstract class Interaction
    {
        public GameEntity Source { get; set; }
    }

    /// <summary>The target of a play: the chosen enemy, or the units that the target type covers.</summary>
    public sealed class UnitSelector
    {
        public UnitSelector(TargetType type, EnemyUnit selectedEnemy) { Type = type; SelectedEnemy = selectedEnemy; }

        public TargetType Type { get; }
        public EnemyUnit SelectedEnemy { get; }

        public EnemyUnit GetEnemy(BattleController battle) => SelectedEnemy;

        public IEnumerable<Unit> GetUnits(BattleController battle) =>
            Type == TargetType.SingleEnemy ? new Unit[] { SelectedEnemy } : battle.AllAliveEnemies;
    }

    public sealed class BattleStats
    {
        public int BluePoint { get; set; }
    }

    public sealed class BattleController
    {
        public BattleController(GameRun gameRun, IEnumerable<EnemyUnit> enemies)
        {
            GameRun = gameRun;
            gameRun.Battle = this;
            EnemyGroup.enemies.AddRange(enemies);
        }

        public GameRun GameRun { get; }
        public PlayerUnit Player => GameRun.Player;
        public EnemyGroup EnemyGroup { get; } = new EnemyGroup();
        public IEnumerable<EnemyUnit> AllAliveEnemies => EnemyGroup.Alives;
        public bool BattleShouldEnd => !Player.IsAlive || !EnemyGroup.Alives.Any();
        /// <summary>Set at the end of the action after which BattleShouldEnd holds; no turn or action follows.</summary>
        public bool Ended { get; private set; }
        public BattleStats Stats { get; } = new BattleStats();
        public List<Card> TurnCardUsageHistory { get; } = new List<Card>();
        public int FriendPassiveTimes { get; set; } = 1;
        public int TurnNumber { get; private set; }

        public GameEvent<CardUsingEventArgs> CardUsed { get; } = new GameEvent<CardUsingEventArgs>();
        public GameEvent<DieEventArgs> EnemyDied { get; } = new GameEvent<DieEventArgs>();
        public GameEvent<CardEventArgs> Predraw { get; } = new GameEvent<CardEventArgs>();

        private readonly Dictionary<CardZone, List<Card>> zones = new Dictionary<CardZone, List<Card>>
        {
            [CardZone.Draw] = new List<Card>(), [CardZone.Hand] = new List<Card>(),
            [CardZone.Discard] = new List<Card>(), [CardZone.Exile] = new List<Card>(),
        };

        public IReadOnlyList<Card> Hand => zones[CardZone.Hand];
        /// <summary>The draw pile, top card first.</summary>
        public IReadOnlyList<Card> DrawZone => zones[CardZone.Draw];
        public IReadOnlyList<Card> DiscardZone => zones[CardZone.Discard];
        public IReadOnlyList<Card> ExileZone => zones[CardZone.Exile];

        public IEnumerable<Card> EnumerateAllCards() => zones.Values.SelectMany(z => z).ToList();

        /// <summary>The mana of each turn, and the pool that plays are paid from.</summary>
        public ManaGroup TurnMana { get; private set; }
        public ManaGroup BattleMana { get; internal set; }

        public List<string> Logs { get; } = new List<string>();

        public void Log(string line) => Logs.Add(line);

        // ---- resolution ----

        private List<(IEnumerable<BattleAction> Actions, GameEntity Source)> reactions = new List<(IEnumerable<BattleAction>, GameEntity)>();
        private bool endTurnRequested;

        internal void React(IEnumerable<BattleAction> actions, GameEntity source) => reactions.Add((actions, source));

        /// <summary>Resolves the action, then the reactions that events collected while it ran.</summary>
        public void Resolve(BattleAction action, GameEntity source = null, ActionCause cause = ActionCause.None)
        {
            if (Ended) return;
            var outer = reactions;
            reactions = new List<(IEnumerable<BattleAction>, GameEntity)>();
            action.Source = source;
            action.Cause = source switch
            {
                Card => ActionCause.Card,
                StatusEffect => ActionCause.StatusEffect,
                UltimateSkill => ActionCause.UltimateSkill,
                _ => cause,
            };
            action.Execute(this);
            var collected = reactions;
            reactions = outer;
            foreach (var (actions, reactor) in collected)
            {
                ResolveAll(actions, reactor);
            }
            if (!Ended && BattleShouldEnd)
            {
                Ended = true;
                Log($"Battle ends: {(Player.IsAlive ? "won" : "lost")}");
            }
        }

        private void ResolveAll(IEnumerable<BattleAction> actions, GameEntity source, ActionCause cause = ActionCause.None)
        {
            foreach (var action in actions) Resolve(action, source, cause);
        }

        private void Step(string log, Action body) => Resolve(new PerformAction(log, _ => body()), null, ActionCause.Turn);

        // ---- zones ----

        internal void MoveCard(Card card, CardZone zone, bool onTop = false)
        {
            if (card.Zone != CardZone.None && zones.TryGetValue(card.Zone, out var from)) from.Remove(card);
            card.Zone = zone;
            if (zones.TryGetValue(zone, out var to))
            {
                if (onTop) to.Insert(0, card); else to.Add(card);
            }
        }

        /// <summary>A card comes into the battle from outside it.</summary>
        internal void Enter(Card card, CardZone zone, bool onTop = false)
        {
            if (card.InstanceId == 0) card.InstanceId = GameRun.NewInstanceId();
            card.EnterBattle(this);
            MoveCard(card, zone, onTop);
        }

        internal void Leave(Card card)
        {
            MoveCard(card, CardZone.None);
            card.ReleaseHandlers();
        }

        private void Shuffle(List<Card> cards)
        {
            for (var i = cards.Count - 1; i > 0; i--)
            {
                var j = GameRun.BattleRng.NextInt(0, i);
                (cards[i], cards[j]) = (cards[j], cards[i]);
            }
        }

        internal void ShuffleDiscardIntoDraw()
        {
            var cards = zones[CardZone.Discard].ToList();
            if (cards.Count == 0) return;
            Shuffle(cards);
            foreach (var card in cards) MoveCard(card, CardZone.Draw);
            Log($"Discard pile ({cards.Count}) shuffled into the draw pile");
        }

        /// <summary>A battle copy of a deck card: a new card with its Id, upgrade, InstanceId and use counter.</summary>
        public static Card CopyOf(Card deckCard)
        {
            var copy = Library.CreateCard(deckCard.Id, deckCard.IsUpgraded);
            copy.InstanceId = deckCard.InstanceId;
            copy.DeckCounter = deckCard.DeckCounter;
            return copy;
        }

        // ---- the host's moves ----

        /// <summary>The deck's copies go to the draw pile, shuffled, and the first player turn starts.</summary>
        public void Start()
        {
            var copies = GameRun.BaseDeck.Select(CopyOf).ToList();
            Shuffle(copies);
            foreach (var copy in copies) Enter(copy, CardZone.Draw);
            Log("Battle starts");
            StartPlayerTurn(false);
        }

        /// <summary>A copy of a new deck card goes on top of the draw pile.</summary>
        public void AddDeckCardCopy(Card deckCard) => Enter(CopyOf(deckCard), CardZone.Draw, true);

        public void SetTurnMana(ManaGroup mana)
        {
            TurnMana = mana;
            BattleMana = mana;
        }

        public void DrawCards(int count, ActionCause cause = ActionCause.None)
        {
            for (var i = 0; i < count; i++) Resolve(new DrawCardAction(), null, cause);
        }

        private void StartPlayerTurn(bool extra)
        {
            if (Ended) return;
            Player.IsExtraTurn = extra;
            TurnCardUsageHistory.Clear();
            var args = new UnitEventArgs { Unit = Player };
            Step($"Player turn {++TurnNumber}{(extra ? " (extra turn)" : "")} starts", () =>
            {
                Player.Block = Player.Shield = 0;
                Player.TurnStarting.Execute(args);
            });
            Step("Player turn started", () => Player.TurnStarted.Execute(args));
            BattleMana = TurnMana;
            DrawCards(5, ActionCause.Turn);
            foreach (var card in Hand.ToList()) ResolveAll(card.OnTurnStartedInHand(), card);
        }

        public void EndPlayerTurn()
        {
            if (Ended) return;
            endTurnRequested = false;
            foreach (var card in Hand.ToList()) ResolveAll(card.OnTurnEndingInHand(), card);
            Step("Player turn ends", () => Player.TurnEnded.Execute(new UnitEventArgs { Unit = Player }));
            foreach (var card in Hand.Where(c => c.IsEthereal).ToList()) Resolve(new MoveCardAction(card, CardZone.Exile), null, ActionCause.Turn);
            foreach (var card in Hand.Where(c => !c.Keywords.HasFlag(Keyword.Retain) && !(c.CardType == CardType.Friend && c.Summoned)).ToList())
            {
                MoveCard(card, CardZone.Discard);
            }
            foreach (var partner in Player.StatusEffects.OfType<ExtraTurnPartner>().Where(p => p.ThisTurnActivating).ToList())
            {
                Resolve(new RemoveStatusEffectAction(partner), null, ActionCause.Turn);
            }
            var extraTurn = Player.GetStatusEffect<ExtraTurn>();
            if (extraTurn != null)
            {
                extraTurn.Level -= 1;
                if (extraTurn.Level <= 0) Resolve(new RemoveStatusEffectAction(extraTurn), null, ActionCause.Turn);
                StartPlayerTurn(true);
                return;
            }
            foreach (var enemy in EnemyGroup.Alives.ToList())
            {
                var args = new UnitEventArgs { Unit = enemy };
                Step($"{enemy} turn starts", () =>
                {
                    enemy.Block = enemy.Shield = 0;
                    enemy.TurnStarting.Execute(args);
                });
                Step($"{enemy} turn started", () => enemy.TurnStarted.Execute(args));
                if (enemy.IsAlive && enemy.AttackDamage > 0)
                {
                    Resolve(new DamageAction(enemy, Player, DamageInfo.Attack(enemy.AttackDamage), "EnemyAttack"), null, ActionCause.Turn);
                }
                Step($"{enemy} turn ends", () => enemy.TurnEnded.Execute(args));
            }
            StartPlayerTurn(false);
        }

        /// <summary>Plays a card from the hand; gives the reason when it cannot be played.</summary>
        public string PlayCard(Card card, EnemyUnit target, FriendToken token = FriendToken.Active)
        {
            if (card.Zone != CardZone.Hand) return $"{card} is not in the hand";
            var consuming = ManaGroup.Empty;
            Interaction precondition = null;
            if (card.CardType == CardType.Friend && card.Summoned)
            {
                var cost = token == FriendToken.Ultimate ? card.UltimateCost : card.ActiveCost;
                if (card.Loyalty + cost < 0) return $"{card} has {card.Loyalty} loyalty, {-cost} needed";
                var options = new[] { FriendToken.Active, FriendToken.Ultimate }.Select(t =>
                {
                    var option = Library.CreateCard(card.Id, card.IsUpgraded);
                    option.FriendToken = t;
                    return option;
                }).ToList();
                precondition = new MiniSelectCardInteraction(options) { SelectedCard = options.First(o => o.FriendToken == token) };
            }
            else if (!TryPay(card, out consuming))
            {
                return $"mana {BattleMana} does not pay {card} ({(card.IsXCost ? card.XCostRequiredMana + " + X" : card.Cost)})";
            }
            var summoning = card.CardType == CardType.Friend && !card.Summoned;
            Resolve(new UseCardAction(card, new UnitSelector(card.TargetType, target), consuming, precondition, summoning));
            if (endTurnRequested) EndPlayerTurn();
            return null;
        }

        public void UseUltimateSkill(UltimateSkill skill, EnemyUnit target)
        {
            skill.GameRun = GameRun;
            skill.Battle = this;
            Log($"Use {skill}");
            ResolveAll(skill.GetActions(new UnitSelector(skill.TargetType, target)), skill);
            if (endTurnRequested) EndPlayerTurn();
        }

        private static readonly ManaColor[] PayOrder =
        {
            ManaColor.White, ManaColor.Blue, ManaColor.Black, ManaColor.Red, ManaColor.Green, ManaColor.Colorless, ManaColor.Philosophy,
        };

        /// <summary>Pays coloured needs with that colour, then Philosophy; hybrid and any with whatever is
        /// left, Philosophy last. An X cost pays its required mana, then takes what the card claims of the rest.</summary>
        private bool TryPay(Card card, out ManaGroup paid)
        {
            var rest = BattleMana;
            var spent = ManaGroup.Empty;
            int Take(ManaColor color, int need)
            {
                var n = Math.Min(need, rest.GetValue(color));
                rest.SetValue(color, rest.GetValue(color) - n);
                spent.SetValue(color, spent.GetValue(color) + n);
                return need - n;
            }
            var cost = card.IsXCost ? card.XCostRequiredMana : card.Cost;
            var ok = ManaColors.SingleColors.All(c => Take(ManaColor.Philosophy, Take(c, cost.GetValue(c))) == 0)
                && PayOrder.Aggregate(cost.Hybrid, (need, c) => Take(c, need)) == 0
                && PayOrder.Aggregate(cost.Any, (need, c) => Take(c, need)) == 0;
            if (ok && card.IsXCost)
            {
                var x = card.GetXCostFromPooled(rest);
                rest -= x;
                spent += x;
            }
            paid = spent;
            if (ok) BattleMana = rest;
            return ok;
        }

        /// <summary>Draws the offered cards that the table allows, without repeats, with the run's random source.</summary>
        public Card[] RollCards(CardWeightTable table, int count)
        {
            var ids = Library.CardConfigs.Values.Where(table.Allows).Select(c => c.Id).ToList();
            var cards = new List<Card>();
            while (cards.Count < count && ids.Count > 0)
            {
                var i = GameRun.BattleRng.NextInt(0, ids.Count - 1);
                cards.Add(Library.CreateCard(ids[i]));
                ids.RemoveAt(i);
            }
            return cards.ToArray();
        }

        internal void Die(Unit unit, GameEntity dieSource, bool cancellable = true)
        {
            var args = new DieEventArgs { Unit = unit, DieSource = dieSource };
            if (cancellable)
            {
                unit.Dying.Execute(args);
                if (args.IsCanceled)
                {
                    Log($"{unit}'s death is cancelled by {args.CancelSource}");
                    return;
                }
            }
            unit.Hp = 0;
            unit.IsDead = true;
            Log($"{unit} dies");
            if (unit is EnemyUnit) EnemyDied.Execute(args);
        }

        internal void RequestEndTurn() => endTurnRequested = true;
    }
}

namespace LBoL.Core.Randoms
{
    public sealed class RarityWeightTable
    {
        private RarityWeightTable(Func<Rarity, bool> allows) { Allows = allows; }

        internal Func<Rarity, bool> Allows { get; }

        public static RarityWeightTable OnlyRare { get; } = new RarityWeightTable(r => r == Rarity.Rare);
    }

    public sealed class OwnerWeightTable
    {
        private OwnerWeightTable(Func<string, bool> allows) { Allows = allows; }

        internal Func<string, bool> Allows { get; }

        public static OwnerWeightTable Valid { get; } = new OwnerWeightTable(_ => true);
    }

    public sealed class CardTypeWeightTable
    {
        private CardTypeWeightTable(Func<CardType, bool> allows) { Allows = allows; }

        internal Func<CardType, bool> Allows { get; }

        /// <summary>Every card type that the stand-in knows can be loot.</summary>
        public static CardTypeWeightTable CanBeLoot { get; } = new CardTypeWeightTable(_ => true);
    }

    /// <summary>Which registered cards a roll may give: pooled ones of the allowed rarity, owner and type.</summary>
    public sealed class CardWeightTable
    {
        public CardWeightTable(RarityWeightTable rarity, OwnerWeightTable owner, CardTypeWeightTable cardType)
        {
            this.rarity = rarity;
            this.owner = owner;
            this.cardType = cardType;
        }

        private readonly RarityWeightTable rarity;
        private readonly OwnerWeightTable owner;
        private readonly CardTypeWeightTable cardType;

        internal bool Allows(LBoL.ConfigData.CardConfig config) =>
            config.IsPooled && rarity.Allows(config.Rarity) && owner.Allows(config.Owner) && cardType.Allows(config.Type);
    }
}
