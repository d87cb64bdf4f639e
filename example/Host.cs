// The host's part: loads the plug-ins as BepInEx does, starts a run and a battle, and carries out
// the commands of the example one by one.
using System;
using System.Collections.Generic;
using System.Linq;
using AddWatermark;
using BepInEx.Bootstrap;
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoL.Core.Units;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Entities;

namespace Example
{
    /// <summary>
    /// Run settings filled by Parse; a flag that is not given keeps its default, so with no
    /// arguments the player has 80 HP against one enemy of 100 HP and attack 0.
    /// </summary>
    public sealed class Options
    {
        public bool Watermark;
        public int Seed;
        public int Hp = 80;
        public int Enemies = 1;
        public int EnemyHp = 100;
        public int EnemyAttack;

        public static Options Parse(string[] args)
        {
            var options = new Options();
            for (var i = 0; i < args.Length; i++)
            {
                // Moves i past the value word so the loop does not read it as a flag; a flag at
                // the end throws IndexOutOfRangeException and a non-number throws FormatException,
                // neither caught here.
                int Next() => int.Parse(args[++i]);
                switch (args[i])
                {
                    case "--watermark": options.Watermark = true; break;
                    case "--seed": options.Seed = Next(); break;
                    case "--hp": options.Hp = Next(); break;
                    case "--enemies": options.Enemies = Next(); break;
                    case "--enemy-hp": options.EnemyHp = Next(); break;
                    case "--enemy-attack": options.EnemyAttack = Next(); break;
                    default: throw new ArgumentException($"unknown option {args[i]}");
                }
            }
            return options;
        }
    }

    /// <summary>
    /// Owns one run and its battle, both set only by Start, so Start must come before Execute or
    /// Report.
    /// </summary>
    public sealed class Host
    {
        public GameRun GameRun { get; private set; }
        public BattleController Battle { get; private set; }

        private int printedLogs;

        /// <summary>Loads the sideloader, the watermark plug-in when asked, then this plug-in; builds the
        /// map (the boss node icons) and starts a run and its battle.</summary>
        public static Host Start(Options options)
        {
            Library.Clear();
            Chainloader.Initialize();
            // Order matters: LoadPlugin refuses a plug-in whose hard dependency GUID is not yet in
            // PluginInfos, and a refused plug-in is not tried again here.
            Chainloader.LoadPlugin(typeof(SideloaderPlugin));
            if (options.Watermark) Chainloader.LoadPlugin(typeof(WatermarkPlugin));
            Chainloader.LoadPlugins(typeof(SampleCharacterMod.BepinexPlugin).Assembly);
            // Read only after every plug-in's Awake has run; a loader that gives null is reported
            // as none instead of failing on its texture.
            foreach (var (name, loader) in EnemyUnitTemplate.BossNodeIcons)
            {
                var sprite = loader();
                Console.WriteLine(sprite == null ? $"Boss node icon {name}: none" : $"Boss node icon {name}: {sprite.texture.width}x{sprite.texture.height}");
            }
            var host = new Host();
            host.GameRun = new GameRun(options.Seed, new PlayerUnit(options.Hp));
            // Enemies are named by index, "0", "1" and so on, the names Enemy matches; --enemies 0
            // gives a battle with no enemy.
            var enemies = Enumerable.Range(0, options.Enemies).Select(i => new EnemyUnit(i.ToString(), options.EnemyHp, options.EnemyAttack));
            host.Battle = new BattleController(host.GameRun, enemies);
            host.Battle.Start();
            return host;
        }

        public void Quit() => Chainloader.Quit();

        /// <summary>Carries out one command; gives one line of error, changing nothing, when it cannot.</summary>
        public string Execute(string line)
        {
            // A null separator splits on any whitespace and empty entries are dropped, so a blank
            // line returns null without touching the battle.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return null;
            // Checked before the command word, so after the battle ends even an unknown command
            // gets this error.
            if (Battle.Ended) return "error: the battle has ended";
            try
            {
                switch (words[0])
                {
                    case "deck":
                    {
                        // Words after the card name are ignored; with no name words[1] throws and
                        // the catch below answers "deck needs more words".
                        var card = GameRun.AddDeckCard(NewCard(words[1]));
                        Battle.AddDeckCardCopy(card);
                        Battle.Log($"{card} is added to the deck and on top of the draw pile");
                        return null;
                    }
                    case "hand":
                        Battle.Resolve(new AddCardsToHandAction(NewCard(words[1])));
                        return null;
                    case "draw":
                        Battle.DrawCards(words.Length > 1 ? int.Parse(words[1]) : 1);
                        return null;
                    case "mana":
                        Battle.SetTurnMana(ManaGroup.Parse(words.Length > 1 ? words[1] : ""));
                        return null;
                    case "play":
                    {
                        // A card's full text is tried before its Id, so a name matching one card's
                        // text picks that card even when an earlier hand card has that Id.
                        var card = Battle.Hand.FirstOrDefault(c => c.ToString() == words[1]) ?? Battle.Hand.FirstOrDefault(c => c.Id == words[1]);
                        if (card == null) return $"error: no {words[1]} in the hand";
                        var rest = words.Skip(2).ToList();
                        // Of the remaining words, "ultimate" picks the Ultimate token and "active"
                        // is only removed; the first word left names the target, e.g. "play X
                        // ultimate 1" plays X with the Ultimate token at enemy 1, and with no word
                        // left Enemy falls back to "0".
                        var token = rest.Remove("ultimate") ? FriendToken.Ultimate : FriendToken.Active;
                        rest.Remove("active");
                        var error = Battle.PlayCard(card, Enemy(rest.FirstOrDefault()), token);
                        return error == null ? null : "error: " + error;
                    }
                    case "ult":
                    {
                        if (!Library.UltimateSkillConfigs.ContainsKey(words[1])) return $"error: no ultimate skill {words[1]}";
                        var target = Enemy(words.ElementAtOrDefault(2));
                        Battle.UseUltimateSkill(Library.CreateUltimateSkill(words[1]), target);
                        return null;
                    }
                    case "apply":
                    {
                        var type = Library.FindStatusEffectType(words[1]);
                        if (type == null) return $"error: no status effect {words[1]}";
                        // The target word is required; "player" names the player, any other word
                        // an enemy.
                        Unit unit = words[2] == "player" ? Battle.Player : Enemy(words[2]);
                        // Level defaults to 1, count to 0, and duration is always 0; e.g. "apply X
                        // 1 3" gives level 3, count 0 on enemy 1.
                        var level = words.Length > 3 ? int.Parse(words[3]) : 1;
                        var count = words.Length > 4 ? int.Parse(words[4]) : 0;
                        Battle.Resolve(new ApplyStatusEffectAction(type, unit, level, 0, count));
                        return null;
                    }
                    case "end":
                        Battle.EndPlayerTurn();
                        return null;
                    default:
                        return $"error: unknown command {words[0]}";
                }
            }
            catch (Exception e) when (e is CommandException || e is FormatException || e is IndexOutOfRangeException)
            {
                return "error: " + (e is IndexOutOfRangeException ? $"{words[0]} needs more words" : e.Message);
            }
        }

        private sealed class CommandException : Exception
        {
            public CommandException(string message) : base(message) { }
        }

        /// <summary>
        /// A trailing "+" asks for the upgraded card: "X+" gives CreateCard("X", true); TrimEnd
        /// drops every trailing "+", so "X++" is upgraded X too.
        /// </summary>
        private static Card NewCard(string name)
        {
            var id = name.TrimEnd('+');
            if (!Library.CardConfigs.ContainsKey(id)) throw new CommandException($"no card {id}");
            return Library.CreateCard(id, name.EndsWith("+"));
        }

        private EnemyUnit Enemy(string name)
        {
            // With no name the enemy called "0" is the target; an unknown name throws
            // CommandException, which Execute turns into "error: no enemy ...".
            name ??= "0";
            return Battle.EnemyGroup.All.FirstOrDefault(e => e.Name == name) ?? throw new CommandException($"no enemy {name}");
        }

        /// <summary>The battle's new log lines, then its state.</summary>
        public string Report()
        {
            var lines = Battle.Logs.Skip(printedLogs).ToList();
            printedLogs = Battle.Logs.Count;
            string UnitLine(Unit u) =>
                $"{(u is PlayerUnit ? "Player" : "Enemy " + u.Name)}: HP {u.Hp}/{u.MaxHp}{(u.IsAlive ? "" : " (dead)")}, block {u.Block}, shield {u.Shield}; "
                + string.Join(", ", u.StatusEffects.Select(se => $"{se.Id} {se.Level} (count {se.Count})"));
            lines.Add(UnitLine(Battle.Player));
            lines.AddRange(Battle.EnemyGroup.All.Select(UnitLine));
            lines.Add($"Money {GameRun.Money}, power {GameRun.Power}, mana {Battle.BattleMana} (each turn {Battle.TurnMana}), blue point {Battle.Stats.BluePoint}");
            string Show(Card c) => c + (c.DeckCounter != null ? $" ({c.DeckCounter} uses)" : "")
                + (c.CardType == CardType.Friend ? $" (loyalty {c.Loyalty}{(c.Summoned ? ", summoned" : "")})" : "");
            string Zone(string name, IEnumerable<Card> cards) => $"{name}: {string.Join(", ", cards.Select(Show))}";
            // The four battle zones share one line, separated by " | "; the run's base deck
            // follows on its own line.
            lines.Add(string.Join(" | ", Zone("Hand", Battle.Hand), Zone("Draw", Battle.DrawZone), Zone("Discard", Battle.DiscardZone), Zone("Exile", Battle.ExileZone)));
            lines.Add(Zone("Deck", GameRun.BaseDeck));
            return string.Join(Environment.NewLine, lines);
        }
    }
}
