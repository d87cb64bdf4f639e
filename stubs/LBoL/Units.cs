// Stand-in for the game's units (LBoL.Core.Units): HP, block, shield, status effects and the
// events that status effects listen to.
using System.Collections.Generic;
using System.Linq;
using LBoL.Core.StatusEffects;

namespace LBoL.Core.Units
{
    public abstract class Unit
    {
        protected Unit(string name, int hp) { Name = name; Hp = MaxHp = hp; }

        public string Name { get; }
        public int Hp { get; internal set; }
        public int MaxHp { get; internal set; }
        public int Block { get; internal set; }
        public int Shield { get; internal set; }
        public bool IsDead { get; internal set; }
        public bool IsAlive => !IsDead;

        internal readonly List<StatusEffect> statusEffects = new List<StatusEffect>();

        public IEnumerable<StatusEffect> StatusEffects => statusEffects;

        public bool HasStatusEffect<T>() where T : StatusEffect => statusEffects.OfType<T>().Any();

        public T GetStatusEffect<T>() where T : StatusEffect => statusEffects.OfType<T>().FirstOrDefault();

        /// <summary>The first status effect of this type or of a type derived from it.</summary>
        public T GetStatusEffectExtend<T>() where T : StatusEffect => statusEffects.OfType<T>().FirstOrDefault();

        public GameEvent<UnitEventArgs> TurnStarting { get; } = new GameEvent<UnitEventArgs>();
        public GameEvent<UnitEventArgs> TurnStarted { get; } = new GameEvent<UnitEventArgs>();
        public GameEvent<UnitEventArgs> TurnEnded { get; } = new GameEvent<UnitEventArgs>();
        public GameEvent<DamageDealingEventArgs> DamageDealing { get; } = new GameEvent<DamageDealingEventArgs>();
        public GameEvent<DamageEventArgs> DamageReceiving { get; } = new GameEvent<DamageEventArgs>();
        public GameEvent<DamageEventArgs> DamageReceived { get; } = new GameEvent<DamageEventArgs>();
        public GameEvent<DieEventArgs> Dying { get; } = new GameEvent<DieEventArgs>();
        public GameEvent<StatisticalDamageEventArgs> StatisticalTotalDamageDealt { get; } = new GameEvent<StatisticalDamageEventArgs>();

        public override string ToString() => Name;
    }

    public sealed class PlayerUnit : Unit
    {
        public PlayerUnit(int hp) : base("Player", hp) { }

        public bool IsExtraTurn { get; internal set; }
        public bool IsSuperExtraTurn { get; internal set; }
    }

    public sealed class EnemyUnit : Unit
    {
        public EnemyUnit(string name, int hp, int attackDamage) : base(name, hp) { AttackDamage = attackDamage; }

        /// <summary>The damage it deals to the player on its turn, set by the host.</summary>
        public int AttackDamage { get; }
    }

    public sealed class EnemyGroup
    {
        internal readonly List<EnemyUnit> enemies = new List<EnemyUnit>();

        public IReadOnlyList<EnemyUnit> All => enemies;

        public IEnumerable<EnemyUnit> Alives => enemies.Where(e => e.IsAlive);
    }
}
