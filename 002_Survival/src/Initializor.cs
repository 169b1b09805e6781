/// <summary>
/// Which of the game's two initializations (odd and even launches) has run.
/// </summary>
public static class Initializor
{
    public static bool IsOddInitialized;
    public static bool IsEvenInitialized;
}
