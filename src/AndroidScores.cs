/// <summary>
/// Whether the player opted in to Swarm scores, and starting the service.
/// </summary>
public class AndroidScores {
	public static bool swarmEnabled;

	public static void EnableSwarm () {
		Swarm.init();
	}
}
