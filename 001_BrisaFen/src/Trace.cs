/*
 * Checks generic arguments for null and reports failures through Console instead of throwing, so
 * the caller keeps running after a failed check. Each public overload first runs the private
 * index-based check on every argument, which logs the position and declared type of each null; the
 * overloads that also take names then check the names and log the first null argument by name.
 * These checks rewrite Console.PriorityFilter as a side effect, and the value they leave stays in
 * force for all later logging.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using System;

namespace BrisaFen
{
        public static class Trace
        {
                /// <summary>
                /// For a null argument this logs twice: the index check reports index -1 with its
                /// type, then the name is reported. Unlike the multi-argument overloads, the name
                /// is not checked for null or empty here.
                /// </summary>
                public static void AssertArgumentNotNull<T>(T argument, string name)
                {
                        // The literal -1 is an int, so this call binds to the private (T, int)
                        // overload rather than the two-argument generic one.
                        AssertArgumentNotNull(argument, -1);
                        if (argument == null)
                        {
                                // The index check has just raised the filter to Medium, and
                                // LogError without a priority logs at Low, so the filter must go
                                // back to Low or this message would be dropped.
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name);
                        }
                }

                public static void AssertArgumentNotNull<T1, T2>(T1 arg1, string name1,
                                                                 T2 arg2, string name2)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);

                        // Names are checked before the arguments, so if any name is null or empty
                        // the named null report is skipped, though the index reports above were
                        // already written.
                        if(string.IsNullOrEmpty(name1) ||
                            string.IsNullOrEmpty(name2))
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentException: \n" +
                                                "Names should not be Null or Empty: " + "\n" +
                                                "Name1: " + name1 + "\n" +
                                                "Name2: " + name2);
                                return;
                        }

                        // Each branch returns, so only the first null argument is reported by
                        // name. With arg1 and arg2 both null, the log holds two index errors and
                        // then one named error for name1.
                        if(arg1 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name1);
                                return;
                        }
                        if(arg2 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name2);
                                return;
                        }
                }

                public static void AssertArgumentNotNull<T1, T2, T3>(T1 arg1, string name1,
                                                                     T2 arg2, string name2,
                                                                     T3 arg3, string name3)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);
                        AssertArgumentNotNull(arg3, 2);

                        // Same order as the two-argument overload: index reports for all
                        // arguments, then the names, then the first null by name.
                        if(string.IsNullOrEmpty(name1) ||
                            string.IsNullOrEmpty(name2) ||
                            string.IsNullOrEmpty(name3))
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentException: \n" +
                                                "Names should not be Null or Empty: " + "\n" +
                                                "Name1: " + name1 + "\n" +
                                                "Name2: " + name2 + "\n" +
                                                "Name3: " + name3);
                                return;
                        }

                        if(arg1 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name1);
                                return;
                        }
                        if(arg2 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name2);
                                return;
                        }
                        if(arg3 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name3);
                                return;
                        }
                }

                public static void AssertArgumentNotNull<T1, T2, T3, T4>(T1 arg1, string name1,
                                                                         T2 arg2, string name2,
                                                                         T3 arg3, string name3,
                                                                         T4 arg4, string name4)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);
                        AssertArgumentNotNull(arg3, 2);
                        AssertArgumentNotNull(arg4, 3);

                        // Four names are checked together; one empty name suppresses every named
                        // report.
                        if(string.IsNullOrEmpty(name1) ||
                            string.IsNullOrEmpty(name2) ||
                            string.IsNullOrEmpty(name3) ||
                            string.IsNullOrEmpty(name4))
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentException: \n" +
                                                "Names should not be Null or Empty: " + "\n" +
                                                "Name1: " + name1 + "\n" +
                                                "Name2: " + name2 + "\n" +
                                                "Name3: " + name3 + "\n" +
                                                "Name4: " + name4);
                                return;
                        }

                        if(arg1 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name1);
                                return;
                        }
                        if(arg2 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name2);
                                return;
                        }
                        if(arg3 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name3);
                                return;
                        }
                        if(arg4 == null)
                        {
                                Console.PriorityFilter = Console.Priority.Low;
                                Console.LogError("ArgumentNullException: \n" + "Name: " + name4);
                                return;
                        }
                }

                /// <summary>
                /// The unnamed overloads run only the index check, so a null is reported by
                /// position and type. Positions count from 0 here, while the single-argument forms
                /// use -1.
                /// </summary>
                public static void AssertArgumentNotNull<T>(T arg)
                {
                        AssertArgumentNotNull(arg, -1);
                }

                public static void AssertArgumentNotNull<T1, T2>(T1 arg1, T2 arg2)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);
                }

                public static void AssertArgumentNotNull<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);
                        AssertArgumentNotNull(arg3, 2);
                }

                public static void AssertArgumentNotNull<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
                {
                        AssertArgumentNotNull(arg1, 0);
                        AssertArgumentNotNull(arg2, 1);
                        AssertArgumentNotNull(arg3, 2);
                        AssertArgumentNotNull(arg4, 3);
                }


                /// <summary>
                /// Shared check behind every public overload. T is the caller's static type, so
                /// typeof(T) names the declared parameter type even though the value is null. An
                /// unconstrained T compared with null never matches a value type, so value types
                /// are never reported. The comparison is by reference and does not use
                /// UnityEngine.Object's overloaded ==, so a destroyed object that is still a live
                /// reference passes.
                /// </summary>
                private static void AssertArgumentNotNull<T>(T argument, int index)
                {
                        if (argument == null)
                        {
                                // This is logged at Low priority before the filter changes, so it
                                // only appears when the current filter is Low; it records the
                                // filter value about to be replaced.
                                Console.Log("PriorityFilter " + Console.PriorityFilter);
                                // The filter stays at Medium after return, so Low-priority
                                // messages anywhere are dropped until something lowers it again.
                                // The error below is sent at High so it still passes.
                                Console.PriorityFilter = Console.Priority.Medium;
                                Console.LogError("ArgumentException: \n" +
                                                "Index : " + index + "\n" +
                                                "Type : " + typeof(T), Console.Priority.High);
                                return;
                        }
                }
        }
}
