namespace Advertising.Enums
{
    /// <summary>
    /// Whether an advert's result is a video watched to the end.
    /// </summary>
    public static class ResultExtensions
    {
        public static bool IsVideo(this Result result) => result == Result.CompleteWatching;

        public static bool NoVideo(this Result result) => !result.IsVideo();
    }
}
