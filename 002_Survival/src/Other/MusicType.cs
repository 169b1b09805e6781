/*
 * Names the music kinds; None comes first and so is the default.
 */
namespace Other
{
    public enum MusicType
    {
        None,
        Fly,
        GameOver,
        Location,
        Main,
        Map,
        Monster,
        IS_SOUND,
        On,
        OffTwo,
        WinOne
    }
}
