// Stand-in for the game's servers (web server, policy port, agent, proxy/game server): the console
// start. Runs until Enter is pressed (or until killed when standard input is closed).
using System;
using System.Threading;

public static class Program
{
	public static void Main()
	{
		GameServer server = new GameServer();
		server.Start();
		if (Console.ReadLine() == null)
		{
			Thread.Sleep(Timeout.Infinite);
		}
		server.Stop();
	}
}
