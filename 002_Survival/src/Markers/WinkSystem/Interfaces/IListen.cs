/*
 * Listen takes a click callback, and Unlisten is its counterpart.
 */
using System;

namespace Markers.WinkSystem.Interfaces
{
    public interface IListen
    {
        void Listen(Action onClick);

        void Unlisten();
    }
}
