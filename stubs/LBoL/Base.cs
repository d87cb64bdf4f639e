// Stand-in for the game (LBoL.Base): enums, mana and the seeded random source.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LBoL.Base
{
    public enum ManaColor { Any, White, Blue, Black, Red, Green, Colorless, Philosophy, Hybrid }

    public enum Rarity { Common, Uncommon, Rare }

    public enum CardType { Attack, Defense, Skill, Ability, Friend }

    public enum TargetType { Nobody, SingleEnemy, AllEnemies, Self }

    public enum StatusEffectType { Positive, Negative, Special }

    public enum DamageType { Attack, Reaction, HpLose }

    public enum BlockShieldType { Normal, Direct }

    public enum HealType { Normal, Vampire }

    [Flags]
    public enum Keyword : long
    {
        None = 0,
        Basic = 1 << 0,
        Accuracy = 1 << 1,
        Block = 1 << 2,
        Retain = 1 << 3,
        Entropy = 1 << 4,
        Exile = 1 << 5,
        Plentiful = 1 << 6,
        Soulbound = 1 << 7,
        Debuff = 1 << 8,
        ThrowAway = 1 << 9,
    }

    public static class ManaColors
    {
        public static IReadOnlyList<ManaColor> SingleColors { get; } = new[]
        {
            ManaColor.White, ManaColor.Blue, ManaColor.Black, ManaColor.Red, ManaColor.Green, ManaColor.Colorless,
        };

        private const string ShortNames = "AWUBRGCPH";

        public static string ToShortName(this ManaColor color) => ShortNames[(int)color].ToString();

        public static ManaColor FromShortName(char name) => (ManaColor)ShortNames.IndexOf(char.ToUpperInvariant(name));
    }

    /// <summary>An amount of mana of each colour. Hybrid mana is paid by any mana; HybridColor is kept as given.</summary>
    public struct ManaGroup
    {
        public int Any { get; set; }
        public int White { get; set; }
        public int Blue { get; set; }
        public int Black { get; set; }
        public int Red { get; set; }
        public int Green { get; set; }
        public int Colorless { get; set; }
        public int Philosophy { get; set; }
        public int Hybrid { get; set; }
        public int HybridColor { get; set; }

        public static ManaGroup Empty => new ManaGroup();

        public int Amount => Any + White + Blue + Black + Red + Green + Colorless + Philosophy + Hybrid;

        private static readonly ManaColor[] Colors = (ManaColor[])Enum.GetValues(typeof(ManaColor));

        public int GetValue(ManaColor color) => color switch
        {
            ManaColor.Any => Any, ManaColor.White => White, ManaColor.Blue => Blue, ManaColor.Black => Black,
            ManaColor.Red => Red, ManaColor.Green => Green, ManaColor.Colorless => Colorless,
            ManaColor.Philosophy => Philosophy, _ => Hybrid,
        };

        public void SetValue(ManaColor color, int value)
        {
            switch (color)
            {
                case ManaColor.Any: Any = value; break;
                case ManaColor.White: White = value; break;
                case ManaColor.Blue: Blue = value; break;
                case ManaColor.Black: Black = value; break;
                case ManaColor.Red: Red = value; break;
                case ManaColor.Green: Green = value; break;
                case ManaColor.Colorless: Colorless = value; break;
                case ManaColor.Philosophy: Philosophy = value; break;
                default: Hybrid = value; break;
            }
        }

        public static ManaGroup Single(ManaColor color) { var m = Empty; m.SetValue(color, 1); return m; }

        public static ManaGroup Philosophies(int amount) => new ManaGroup { Philosophy = amount };

        private static ManaGroup Combine(ManaGroup a, ManaGroup b, int sign)
        {
            var m = a;
            foreach (var c in Colors) m.SetValue(c, a.GetValue(c) + sign * b.GetValue(c));
            return m;
        }

        public static ManaGroup operator +(ManaGroup a, ManaGroup b) => Combine(a, b, 1);

        public static ManaGroup operator -(ManaGroup a, ManaGroup b) => Combine(a, b, -1);

        /// <summary>Parses one letter a mana: W U B R G C P.</summary>
        public static ManaGroup Parse(string text)
        {
            var m = Empty;
            foreach (var ch in text)
            {
                var color = ManaColors.FromShortName(ch);
                if (color <= ManaColor.Any || color == ManaColor.Hybrid) throw new FormatException($"'{ch}' is not a mana");
                m.SetValue(color, m.GetValue(color) + 1);
            }
            return m;
        }

        public override string ToString()
        {
            var self = this;
            var text = string.Concat(Colors.Select(c => string.Concat(Enumerable.Repeat(c.ToShortName(), Math.Max(0, self.GetValue(c))))));
            return text.Length == 0 ? "-" : text;
        }
    }

    /// <summary>The run's seeded random source: a seed repeats its numbers.</summary>
    public sealed class RandomGen
    {
        public RandomGen(int seed) { random = new Random(seed); }

        private readonly Random random;

        /// <summary>A number from min to max, both included.</summary>
        public int NextInt(int min, int max) => random.Next(min, max + 1);
    }
}

namespace LBoL.Base.Extensions
{
    public static class CollectionsExtensions
    {
        public static T Sample<T>(this IEnumerable<T> items, RandomGen rng)
        {
            var list = items as IList<T> ?? items.ToList();
            return list[rng.NextInt(0, list.Count - 1)];
        }
    }

    public static class MathExtensions
    {
        public static int ToInt(this float value) => (int)Math.Round(value, MidpointRounding.AwayFromZero);
    }
}
