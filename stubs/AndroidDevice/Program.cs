// The start of the phone stand-in: dotnet run --project stubs/AndroidDevice [-- --gps LAT,LNG]
// Prints the screen, then reads one command a line (tap, type, menu, press, date, back, gps,
// screen) and prints the screen after each; exits 1 when the app crashes.
using System;
using AndroidDevice;

(double, double)? fix = null;
if (args.Length > 0 && (args.Length != 2 || args[0] != "--gps" || (fix = Shell.ParseFix(args[1].Split(','))) == null))
{
    Console.Error.WriteLine("usage: AndroidDevice [--gps LAT,LNG]");
    return 2;
}

var shell = new Shell(fix);
Console.Write(shell.Start());
string line;
while (!shell.Ended && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "")
        continue;
    Console.WriteLine("> " + line);
    Console.Write(shell.Execute(line));
}
return shell.Crashed ? 1 : 0;
