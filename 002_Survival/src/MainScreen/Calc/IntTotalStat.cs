namespace MainScreen.Calc
{
    /// <summary>
    /// A total stat; MapInstaller binds several implementations, injected as a list.
    /// </summary>
    public interface IntTotalStat
    {
    }
}
