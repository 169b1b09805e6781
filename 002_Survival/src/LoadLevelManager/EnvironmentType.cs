namespace LoadLevelManager
{
	/// <summary>
	/// The kinds of level: the raft at sea, the sandbox and the tutorial.
	/// </summary>
	public enum EnvironmentType
	{
		Raft,
		Sandbox,
		Tutorial
	}
}
