using UnityEngine;
using System;

namespace Things.Models
{
   /// <summary>
   /// CreateAssetMenu adds an entry to the Unity Create menu for making these assets.
   /// </summary>
   [CreateAssetMenu(menuName="create recipe")]
   public class EventParams : ScriptableObject
   {
      public EventMessageParam[] Params;

      [Serializable]
      public class EventMessageParam
      {
         /// <summary>
         /// Status and Condition are free strings, so a mistyped name is not caught at compile
         /// time.
         /// </summary>
         public string Status;
         public string Condition;
         public float Value;
         public string MessageKey;
      }
   }
}
