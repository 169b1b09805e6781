/*
 * Outcome codes for ad operations. The many alias names all share the five base values, so a
 * switch may use only one name per value.
 */
namespace Advertising.Enums
{

    /// <summary>
    /// Represents the result of the attempt to perform an operation on advertisement.
    /// </summary>
    public enum Result
    {
        Success,
        NoInternet,
        NoAdvertise,                
        Fail,
        GlobalError,
        SUCCESS = Success, CompleteWatching = Success, FAILURE = Fail, Error = Fail,
        Succes = Success, Faild = GlobalError, NotAvailable = NoAdvertise, NotWatched = Fail,
        Finished = Success, SUCCESSFULLY_RECEIVED = Success, Failed = Fail, Canceled = Fail,
        /// <summary>
        /// Closed is GlobalError + 1, which is 5. It is the only member outside the five base
        /// values 0 to 4.
        /// </summary>
        Succesed = Success, Closed = GlobalError + 1, Complete = Success,
        SCREEN_SKIP = Fail, SCREEN_LOAD_FAIL = NoInternet, SCREEN_ERROR = GlobalError, SCREEN_NOT_READY_YET = NoAdvertise,
        FullWatched = Success,
        Falied = Fail, UnsupportedAd = NoAdvertise, Cancel = Fail,
        CompleteError = Fail
    }
}
