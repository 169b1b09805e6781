/*
 * Mirrors LocalPushIDs: First is 201, each next member is one higher, and Lightning_NotCollect is
 * 207.
 */
namespace Push.Local
{
    public enum PushId
    {
        First = 201,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Lightning_NotCollect
    }
}
