/*
 * Same Listen/Unlisten contract as Interfaces.IListen, declared in the View namespace.
 */
using System;

namespace Markers.WinkSystem.View
{
    public interface IListen
    {
        void Listen(Action onClick);

        void Unlisten();
    }
}
