/*
 * Collects exception messages and stack traces into two parallel queues. On each frame of a
 * non-development build, it passes the oldest pair to SendCrash. HandleException records each
 * distinct unhandled-exception text once and captures the current stack trace. HandleLog queues
 * every Unity log entry of type Exception.
 */
using System;
using System.Collections.Generic;
using Extentons.Bridge;
using UnityEngine;
using Zenject;

namespace Extentons.Utils
{
    public class CrashHandler : ITickable
    {
        private readonly Queue<string> _messages;
        private readonly Queue<string> _stackTrace;
        private readonly List<string> _cacheHandledExceptions;
        private readonly INativeBridge _handler;

        public void Tick()
        {
            // In development builds the queues are never drained.
            if (Extentons.Boot.DevelopmentBuild == false)
            {
                if (_messages.Count <= 0)
                {
                    return;
                }

                // Peeking before the send and dequeuing both queues afterwards keeps them aligned
                // by index, with one pair handled per frame.
                var message = _messages.Peek();
                var stackTrace = _stackTrace.Peek();

                SendCrash(message, stackTrace);

                _messages.Dequeue();
                _stackTrace.Dequeue();
            }
        }

        private void HandleException(object sender, UnhandledExceptionEventArgs eArgs)
        {
            // Linear scan over every exception text seen so far; a repeat returns without queuing
            // anything.
            for (var i = 0; i < _cacheHandledExceptions.Count; i++)
            {
                if (_cacheHandledExceptions[i] == eArgs.ExceptionObject.ToString())
                {
                    return;
                }
            }

            _cacheHandledExceptions.Add(eArgs.ExceptionObject.ToString());

            _messages.Enqueue(eArgs.ExceptionObject.ToString());

            // Environment.StackTrace is the stack at this handler, not the exception's own trace.
            var stackTrace = Environment.StackTrace;
            _stackTrace.Enqueue(stackTrace);
        }

        private void HandleLog(string message, string stackTraceString, LogType type)
        {
            if (type == LogType.Exception)
            {
                _messages.Enqueue(message);
                _stackTrace.Enqueue(stackTraceString);
            }
        }

        private void SendCrash(string message, string stackTrace)
        {
            // With no network the method returns early, but Tick still dequeues that pair, so the
            // pair is dropped.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }
        }
    }
}
