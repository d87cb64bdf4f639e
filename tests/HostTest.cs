/*
 * Gives every test its own working folder and a captured console. The field initializers save the
 * current folder and Console.Out and create a temporary folder, and the constructor then switches
 * into that folder. Dispose switches back, restores the writer and deletes the folder with all its
 * contents. Because the working folder and Console.Out belong to the whole process, the assembly
 * turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test loads the plug-ins through the example's host in a folder of its own and
    /// reads what the console shows.</summary>
    public abstract class HostTest : IDisposable
    {
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        private readonly TextWriter previousOut = Console.Out;
        protected readonly StringWriter Output = new StringWriter();
        protected readonly string Folder = Directory.CreateTempSubdirectory("host-test").FullName;
        protected Host Host;

        protected HostTest()
        {
            Directory.SetCurrentDirectory(Folder);
            Console.SetOut(Output);
        }

        /// <summary>
        /// Every Start builds a new host and replaces Host, so a second Run in the same test begins
        /// from a fresh battle.
        /// </summary>
        protected Host Start(string options = "") =>
            Host = Host.Start(Options.Parse(options.Split(' ', StringSplitOptions.RemoveEmptyEntries)));

        /// <summary>Starts a host and runs the commands, one a line; each must succeed.</summary>
        protected Host Run(string commands, string options = "")
        {
            Start(options);
            // Empty and whitespace-only lines are dropped and each command is trimmed; a null
            // result means success, and any error text fails the assert.
            foreach (var line in commands.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                Assert.Null(Host.Execute(line));
            }
            return Host;
        }

        protected PlayerUnit Player => Host.Battle.Player;

        protected EnemyUnit Enemy(int i) => Host.Battle.EnemyGroup.All[i];

        protected static StatusEffect Se(Unit unit, string id) => unit.StatusEffects.FirstOrDefault(se => se.Id == id);

        protected string Logs => string.Join("\n", Host.Battle.Logs);

        public void Dispose()
        {
            Console.SetOut(previousOut);
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(Folder, true);
        }
    }
}
