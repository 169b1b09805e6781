/*
 * Wraps Unity's Debug logging so that every message is prefixed with a shared run of spaces and is
 * dropped when its priority is below a global filter. Every public method builds its text through
 * GetIndent and IndentMultiLine, which read the indent width kept in static state, so setting
 * Indent changes the layout of all later messages. Context objects are accepted by the overloads
 * but never passed on to Unity.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Runtime.InteropServices;

namespace BrisaFen
{
        public static class Console
        {
                /// <summary>
                /// Messages whose priority compares below this value are dropped. The enum order is
                /// Low, Medium, High, so the default Low lets everything through. This field is
                /// global and is reassigned from outside this class.
                /// </summary>
                public static Priority PriorityFilter = Priority.Low;

                static int _indentCount;
                /// <summary>
                /// Cached run of spaces; null means GetIndent must rebuild it from _indentCount on
                /// its next call.
                /// </summary>
                static string _cachedIndent;

                public static int Indent
                {
                        get { return _indentCount; }
                        set
                        {
                                // The cache is cleared only when the width really changes, so
                                // assigning the same value again keeps the built string.
                                if (_indentCount != value)
                                {
                                        _indentCount = value;
                                        _cachedIndent = null;
                                }
                        }
                }

                /// <summary>
                /// The context argument is ignored and the message always goes out at Low priority.
                /// </summary>
                public static void Log(object message, [Optional]Object context)
                {
                        Log(message, Priority.Low);
                }

                public static void Log(object message, Priority priority)
                {
                        if (priority >= PriorityFilter)
                        {
                                Debug.Log(GetIndent() + IndentMultiLine(message));
                        }
                }

                /// <summary>
                /// The indent is added to the format string before Unity substitutes args, so line
                /// breaks inside argument values are not indented. Format calls take no priority
                /// and are tested as Low.
                /// </summary>
                public static void LogFormat(string message, params object[] args)
                {
                        if (Priority.Low >= PriorityFilter)
                        {
                                Debug.LogFormat(GetIndent() + IndentMultiLine(message), args);
                        }
                }

                public static void LogWarning(object message, [Optional]Object context)
                {
                        LogWarning(message, Priority.Low);
                }

                public static void LogWarning(object message, Priority priority)
                {
                        if (priority >= PriorityFilter)
                        {
                                Debug.LogWarning(GetIndent() + IndentMultiLine(message));
                        }
                }

                public static void LogWarningFormat(string message, params object[] args)
                {
                        if (Priority.Low >= PriorityFilter)
                        {
                                Debug.LogWarningFormat(GetIndent() + IndentMultiLine(message), args);
                        }
                }

                public static void LogError(object message, [Optional]Object context)
                {
                        LogError(message, Priority.Low);
                }

                public static void LogError(object message, Priority priority)
                {
                        if (priority >= PriorityFilter)
                        {
                                Debug.LogError(GetIndent() + IndentMultiLine(message));
                        }
                }

                public static void LogErrorFormat(string message, params object[] args)
                {
                        if (Priority.Low >= PriorityFilter)
                        {
                                Debug.LogErrorFormat(GetIndent() + IndentMultiLine(message), args);
                        }
                }

                /// <summary>
                /// Writes the exception's ToString text, which holds the message and stack trace,
                /// through Debug.LogError, so it is indented and filtered like any other error.
                /// </summary>
                public static void LogException(System.Exception e, [Optional]Object context)
                {
                        if (Priority.Low >= PriorityFilter)
                        {
                                Debug.LogError(GetIndent() + IndentMultiLine(e.ToString()));
                        }
                }

                /// <summary>
                /// Puts the indent after each newline so continuation lines line up with the first
                /// line, which the caller prefixes. With Indent 2, "a\nb" becomes "  a\n  b". A
                /// null message gives an empty string.
                /// </summary>
                static string IndentMultiLine(object message)
                {
                        if (message != null)
                        {
                                return message.ToString().Replace("\n", "\n" + GetIndent());
                        }
                        return "";
                }

                static string GetIndent()
                {
                        if (_cachedIndent == null)
                        {
                                // Zero or negative widths give an empty string.
                                _cachedIndent = _indentCount > 0 ? new System.String(' ', _indentCount) : "";
                        }
                        return _cachedIndent;
                }

                /// <summary>
                /// Declaration order sets the comparison against PriorityFilter: Low &lt; Medium
                /// &lt; High.
                /// </summary>
                public enum Priority
                {
                        Low,
                        Medium,
                        High
                }
        }
}
