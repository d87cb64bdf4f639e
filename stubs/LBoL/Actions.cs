// Stand-in for the game's battle actions (LBoL.Core.Battle.BattleActions) and interactions: each
// action holds its arguments and does plainly what they say when the battle resolves it.
using System;
using System.Collections.Generic;
using System.Linq;
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;

namespace LBoL.Core.Battle.BattleActions
{
    public enum AddCardsType { Normal }

    /// <summary>Animation, sound and spell names: only a log line.</summary>
    public sealed class PerformAction : BattleAction
    {
        internal PerformAction(string text, Action<BattleController> body = null) { this.text = text; this.body = body; }

        private readonly string text;
        private readonly Action<BattleController> body;

        public static PerformAction Spell(Unit unit, string name) => new PerformAction($"{unit} casts {name}");

        public static PerformAction Sfx(string name) => new PerformAction($"Sound {name}");

        internal override void Execute(BattleController battle)
        {
            if (text != null) battle.Log(text);
            body?.Invoke(battle);
        }
    }

    public sealed class DamageAction : BattleAction
    {
        public DamageAction(Unit source, IEnumerable<Unit> targets, DamageInfo damageInfo, string gunName = "Instant", GunType gunType = GunType.Single)
        {
            this.source = source;
            this.targets = targets.ToList();
            this.damageInfo = damageInfo;
            this.gunName = gunName;
        }

        public DamageAction(Unit source, Unit target, DamageInfo damageInfo, string gunName = "Instant", GunType gunType = GunType.Single)
            : this(source, new[] { target }, damageInfo, gunName, gunType) { }

        private readonly Unit source;
        private readonly List<Unit> targets;
        private readonly DamageInfo damageInfo;
        private readonly string gunName;

        /// <summary>Each living target: DamageDealing, DamageReceiving, block and shield (not for HP loss),
        /// HP, DamageReceived, death; then StatisticalTotalDamageDealt on the source.</summary>
        internal override void Execute(BattleController battle)
        {
            var table = new Dictionary<Unit, IReadOnlyList<DamageEventArgs>>();
            foreach (var target in targets.Where(t => t.IsAlive))
            {
                var dealing = new DamageDealingEventArgs { Source = source, Target = target, DamageInfo = damageInfo, Cause = Cause, ActionSource = Source };
                source.DamageDealing.Execute(dealing);
                var args = new DamageEventArgs { Source = source, Target = target, DamageInfo = dealing.DamageInfo, Cause = Cause, ActionSource = Source };
                target.DamageReceiving.Execute(args);
                var info = args.DamageInfo;
                var damage = info.Damage.ToInt();
                var blocked = 0;
                var shielded = 0;
                if (info.DamageType != DamageType.HpLose)
                {
                    blocked = Math.Min(target.Block, damage);
                    target.Block -= blocked;
                    shielded = Math.Min(target.Shield, damage - blocked);
                    target.Shield -= shielded;
                }
                damage -= blocked + shielded;
                target.Hp = Math.Max(0, target.Hp - damage);
                info.Damage = damage;
                info.DamageBlocked = blocked;
                info.DamageShielded = shielded;
                args.DamageInfo = info;
                battle.Log($"{source} deals {damage} {info.DamageType} damage to {target} ({gunName}; {blocked} blocked, {shielded} shielded): HP {target.Hp}/{target.MaxHp}");
                target.DamageReceived.Execute(args);
                table[target] = new[] { args };
                if (target.Hp <= 0) battle.Die(target, Source);
            }
            source.StatisticalTotalDamageDealt.Execute(new StatisticalDamageEventArgs { ArgsTable = table, Cause = Cause, ActionSource = Source });
        }
    }

    /// <summary>A new effect is added (OnAdded); an existing one of that type stacks Level, Duration and Count.</summary>
    public class ApplyStatusEffectAction : BattleAction
    {
        public ApplyStatusEffectAction(Type type, Unit target, int? level = null, int? duration = null, int? count = null, int? limit = null, float occupationTime = 0f, bool startAutoDecreasing = true)
        {
            this.type = type;
            this.target = target;
            this.level = level ?? 0;
            this.duration = duration ?? 0;
            this.count = count ?? 0;
        }

        private readonly Type type;
        private readonly Unit target;
        private readonly int level, duration, count;

        internal override void Execute(BattleController battle)
        {
            if (!target.IsAlive) return;
            var effect = target.statusEffects.FirstOrDefault(se => se.GetType() == type);
            if (effect != null)
            {
                effect.Level += level;
                effect.Duration += duration;
                effect.Count += count;
                battle.Log($"{target} gets {effect}");
                return;
            }
            effect = (StatusEffect)Activator.CreateInstance(type);
            effect.Level = level;
            effect.Duration = duration;
            effect.Count = count;
            target.statusEffects.Add(effect);
            effect.Add(target, battle);
            battle.Log($"{target} gets {effect}");
        }
    }

    public sealed class ApplyStatusEffectAction<T> : ApplyStatusEffectAction where T : StatusEffect
    {
        public ApplyStatusEffectAction(Unit target, int? level = null, int? duration = null, int? count = null, int? limit = null, float occupationTime = 0f, bool startAutoDecreasing = true)
            : base(typeof(T), target, level, duration, count, limit, occupationTime, startAutoDecreasing) { }
    }

    /// <summary>Removes the effect and its handlers, when it is still on its owner.</summary>
    public sealed class RemoveStatusEffectAction : BattleAction
    {
        public RemoveStatusEffectAction(StatusEffect effect, bool isAutoDecreasing = true, float occupationTime = 0.1f) { this.effect = effect; }

        private readonly StatusEffect effect;

        internal override void Execute(BattleController battle)
        {
            if (effect.Owner == null || !effect.Owner.statusEffects.Remove(effect)) return;
            effect.ReleaseHandlers();
            battle.Log($"{effect.Id} is removed from {effect.Owner}");
        }
    }

    public sealed class CastBlockShieldAction : BattleAction
    {
        public CastBlockShieldAction(Unit target, int block, int shield, BlockShieldType type = BlockShieldType.Normal, bool cast = true)
        {
            this.target = target;
            this.block = block;
            this.shield = shield;
        }

        public CastBlockShieldAction(Unit target, BlockInfo block, bool cast = true) : this(target, block.Block, 0, block.Type, cast) { }

        public CastBlockShieldAction(Unit target, ShieldInfo shield, bool cast = true) : this(target, 0, shield.Shield, shield.Type, cast) { }

        private readonly Unit target;
        private readonly int block, shield;

        internal override void Execute(BattleController battle)
        {
            target.Block += block;
            target.Shield += shield;
            battle.Log($"{target} gains {block} block and {shield} shield: {target.Block} block, {target.Shield} shield");
        }
    }

    public sealed class HealAction : BattleAction
    {
        public HealAction(Unit source, Unit target, int healValue, HealType type = HealType.Normal, float occupationTime = 0f)
        {
            this.target = target;
            this.healValue = healValue;
        }

        private readonly Unit target;
        private readonly int healValue;

        internal override void Execute(BattleController battle)
        {
            if (!target.IsAlive) return;
            target.Hp = Math.Min(target.MaxHp, target.Hp + healValue);
            battle.Log($"{target} heals {healValue}: HP {target.Hp}/{target.MaxHp}");
        }
    }

    public sealed class ForceKillAction : BattleAction
    {
        public ForceKillAction(Unit source, Unit target) { this.target = target; }

        private readonly Unit target;

        internal override void Execute(BattleController battle)
        {
            if (target.IsAlive) battle.Die(target, Source, cancellable: false);
        }
    }

    /// <summary>Draws the top card of the draw pile (the shuffled discard pile when it is empty),
    /// unless Predraw is cancelled; then the card's OnDraw actions.</summary>
    public sealed class DrawCardAction : BattleAction
    {
        internal override void Execute(BattleController battle)
        {
            if (battle.DrawZone.Count == 0) battle.ShuffleDiscardIntoDraw();
            if (battle.DrawZone.Count == 0)
            {
                battle.Log("No card to draw");
                return;
            }
            var card = battle.DrawZone[0];
            var args = new CardEventArgs { Card = card, Cause = Cause };
            battle.Predraw.Execute(args);
            if (args.IsCanceled)
            {
                battle.Log($"Draw cancelled by {args.CancelSource}");
                return;
            }
            battle.MoveCard(card, CardZone.Hand);
            battle.Log($"Draw {card}");
            foreach (var action in card.OnDraw()) battle.Resolve(action, card);
        }
    }

    public sealed class MoveCardAction : BattleAction
    {
        public MoveCardAction(Card card, CardZone dstZone) { this.card = card; this.dstZone = dstZone; }

        private readonly Card card;
        private readonly CardZone dstZone;

        internal override void Execute(BattleController battle)
        {
            battle.MoveCard(card, dstZone);
            battle.Log($"{card} moves to {dstZone}");
        }
    }

    public sealed class AddCardsToHandAction : BattleAction
    {
        public AddCardsToHandAction(IEnumerable<Card> cards, AddCardsType presentationType = AddCardsType.Normal, bool isTransform = false) { this.cards = cards.ToList(); }

        public AddCardsToHandAction(params Card[] cards) : this((IEnumerable<Card>)cards) { }

        private readonly List<Card> cards;

        internal override void Execute(BattleController battle)
        {
            foreach (var card in cards)
            {
                battle.Enter(card, CardZone.Hand);
                battle.Log($"{card} is added to the hand");
            }
        }
    }

    /// <summary>The card leaves the battle and loses its handlers.</summary>
    public sealed class RemoveCardAction : BattleAction
    {
        public RemoveCardAction(Card card) { this.card = card; }

        private readonly Card card;

        internal override void Execute(BattleController battle)
        {
            battle.Leave(card);
            battle.Log($"{card} is removed from the battle");
        }
    }

    public sealed class RequestEndPlayerTurnAction : BattleAction
    {
        internal override void Execute(BattleController battle)
        {
            battle.RequestEndTurn();
            battle.Log("End of turn requested");
        }
    }

    public sealed class GainManaAction : BattleAction
    {
        public GainManaAction(ManaGroup mana) { this.mana = mana; }

        private readonly ManaGroup mana;

        internal override void Execute(BattleController battle)
        {
            battle.BattleMana += mana;
            battle.Log($"Gain mana {mana}: pool {battle.BattleMana}");
        }
    }

    /// <summary>Takes that many mana of the pool, chosen with the run's random source, for the turn.</summary>
    public sealed class LockRandomTurnManaAction : BattleAction
    {
        public LockRandomTurnManaAction(int value) { this.value = value; }

        private readonly int value;

        internal override void Execute(BattleController battle)
        {
            var pool = battle.BattleMana;
            var locked = ManaGroup.Empty;
            for (var i = 0; i < value && pool.Amount > 0; i++)
            {
                var units = pool.ToString();
                var color = ManaColors.FromShortName(units[battle.GameRun.BattleRng.NextInt(0, units.Length - 1)]);
                pool.SetValue(color, pool.GetValue(color) - 1);
                locked.SetValue(color, locked.GetValue(color) + 1);
            }
            battle.BattleMana = pool;
            battle.Log($"Lock mana {locked}: pool {pool}");
        }
    }

    public sealed class GainMoneyAction : BattleAction
    {
        public GainMoneyAction(int money) { this.money = money; }

        private readonly int money;

        internal override void Execute(BattleController battle)
        {
            battle.GameRun.Money += money;
            battle.Log($"Gain {money} money -> {battle.GameRun.Money}");
        }
    }

    public sealed class GainPowerAction : BattleAction
    {
        public GainPowerAction(int value) { this.value = value; }

        private readonly int value;

        internal override void Execute(BattleController battle)
        {
            battle.GameRun.Power += value;
            battle.Log($"Gain {value} power -> {battle.GameRun.Power}");
        }
    }

    /// <summary>The host answers the interaction: a card selection takes the first Min cards offered.</summary>
    public sealed class InteractionAction : BattleAction
    {
        public InteractionAction(Interaction interaction) { this.interaction = interaction; }

        private readonly Interaction interaction;

        internal override void Execute(BattleController battle)
        {
            if (interaction is SelectCardInteraction select)
            {
                // No choice is made: the first Min offered cards are taken and Max is unused,
                // where the game lets the player pick between Min and Max cards; with Min 0
                // nothing is selected.
                select.SelectedCards = select.Cards.Take(select.Min).ToList();
                battle.Log($"Selected {string.Join(", ", select.SelectedCards)} of {string.Join(", ", select.Cards)}");
            }
        }
    }

    /// <summary>Plays a card: its actions, CardUsed, the usage history, then AfterUseAction.</summary>
    internal sealed class UseCardAction : BattleAction
    {
        public UseCardAction(Card card, UnitSelector selector, ManaGroup consumingMana, Interaction precondition, bool summoning)
        {
            this.card = card;
            this.selector = selector;
            this.consumingMana = consumingMana;
            this.precondition = precondition;
            this.summoning = summoning;
        }

        private readonly Card card;
        private readonly UnitSelector selector;
        private readonly ManaGroup consumingMana;
        private readonly Interaction precondition;
        private readonly bool summoning;

        internal override void Execute(BattleController battle)
        {
            battle.MoveCard(card, CardZone.PlayArea);
            var token = (precondition as MiniSelectCardInteraction)?.SelectedCard.FriendToken;
            battle.Log($"Play {card}{(token != null ? " " + token : "")} paying {consumingMana}");
            foreach (var action in card.GetActions(selector, consumingMana, precondition, summoning)) battle.Resolve(action, card);
            battle.TurnCardUsageHistory.Add(card);
            battle.CardUsed.Execute(new CardUsingEventArgs { Card = card, Selector = selector, ConsumingMana = consumingMana });
            foreach (var action in card.AfterUseAction()) battle.Resolve(action, card);
        }
    }
}

namespace LBoL.Core.Battle.Interactions
{
    public enum SelectedCardHandling { DoNothing }

    public sealed class SelectCardInteraction : Interaction
    {
        public SelectCardInteraction(int min, int max, IEnumerable<Card> cards, SelectedCardHandling handling = SelectedCardHandling.DoNothing)
        {
            Min = min;
            Max = max;
            Cards = cards.ToList();
        }

        public int Min { get; }
        public int Max { get; }
        public IReadOnlyList<Card> Cards { get; }
        public IReadOnlyList<Card> SelectedCards { get; internal set; } = Array.Empty<Card>();
    }

    /// <summary>The choice of a summoned friend's skill: the offered cards carry its FriendTokens.</summary>
    public sealed class MiniSelectCardInteraction : Interaction
    {
        public MiniSelectCardInteraction(IEnumerable<Card> cards) { Cards = cards.ToList(); }

        public IReadOnlyList<Card> Cards { get; }
        public Card SelectedCard { get; internal set; }
    }
}
