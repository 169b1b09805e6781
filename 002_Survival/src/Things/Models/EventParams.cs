/*
 * A ScriptableObject asset of event message entries, each tying a status and condition to a value
 * and message key, kept in one top-level list and two groups.
 */
using UnityEngine;
using System;
using System.Linq;

namespace Things.Models
{
   [CreateAssetMenu(menuName="create recipe")]
   public class EventParams : ScriptableObject
   {
      public EventMessageParam[] Params;

      [Serializable]
      public class EventMessageParam
      {
         public string Status;
         public string Condition;
         public float Value;
         public string MessageKey;
      }

      /// <summary>
      /// The low-status messages: those timed as alerts, then those by status type.
      /// </summary>
      public Group TimeAlert = new Group();
      public Group Type = new Group();
      public Group ForTimeAlert => TimeAlert;
      public Group ForType => Type;

      /// <summary>
      /// Searches TimeAlert entries then Type entries as one array by MessageKey: with two
      /// TimeAlert entries, a match on Type's first gives 2; no match gives -1. Top-level Params
      /// are not searched.
      /// </summary>
      public int IndexOf(string uid) => Array.FindIndex(TimeAlert.Params.Concat(Type.Params).ToArray(), x => x.MessageKey == uid);

      [Serializable]
      public class Group
      {
         public EventMessageParam[] Params = new EventMessageParam[0];
      }
   }
}
