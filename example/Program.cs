// The example: plays the host's part for the plug-in. Options and commands are in README.md.
using System;
using Example;

var host = Host.Start(Options.Parse(args));
Console.WriteLine(host.Report());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line);
    var error = host.Execute(line);
    Console.WriteLine(error ?? host.Report());
}
host.Quit();
