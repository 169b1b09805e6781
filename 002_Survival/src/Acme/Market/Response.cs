namespace Acme.Market
{
    /// <summary>
    /// The store's answer to a purchase: its code (0 is a purchase made), what that means, and a
    /// message to show when it did not go through.
    /// </summary>
    public class Response
    {
        public Response(int code)
        {
            Code = code;
            Result = code == 0 ? ResponseType.Success : ResponseType.Unsuccess;
            Message = code == 0 ? string.Empty : "The store is unavailable (" + code + ")";
        }

        public Response(ResponseType result, string message)
        {
            Code = -1;
            Result = result;
            Message = message;
        }

        public int Code { get; }

        public ResponseType Result { get; }

        public string Message { get; }

        public bool Success => Result == ResponseType.Success;

        /// <summary>
        /// The answer of a request that went through.
        /// </summary>
        public static readonly Response OK = new Response(0);

        public Response(ResponseType result) : this(result, string.Empty)
        {
        }

        /// <summary>
        /// The store's order id of the purchase, when it gave one.
        /// </summary>
        public string IDGoogleOrder { get; }
    }
}
