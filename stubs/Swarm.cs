// Plain stand-in for the Swarm leaderboard and sign-in service, not the real Swarm library: it
// records and prints which screen was asked for, and is never logged in unless a test says so.
using System;

public static class Swarm {
	public static bool loggedIn;
	public static bool initialized;
	public static string shownScreen;

	public static void init() {
		initialized = true;
		Console.WriteLine("Swarm: init");
	}
	public static bool isLoggedIn() { return loggedIn; }
	public static void showLogin() { Show("login"); }
	public static void showLeaderboards() { Show("leaderboards"); }
	public static void showDashboard() { Show("dashboard"); }

	static void Show(string screen) {
		shownScreen = screen;
		Console.WriteLine("Swarm: " + screen);
	}
}
