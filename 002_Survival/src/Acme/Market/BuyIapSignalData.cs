using System;

namespace Acme.Market
{
    /// <summary>
    /// A purchase to make: the product's uid, and what to do with the store's answer.
    /// </summary>
    public class BuyIapSignalData
    {
        public string Uid;
        public Action<Response> OnResult;
    }
}
