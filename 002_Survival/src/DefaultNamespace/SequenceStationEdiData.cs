/*
 * Holds the fixed layout of a sequence station's stored data: a size pair, plus the keys of its
 * numeric and string entries. Each entry is created with only its key set, and each array keeps
 * the keys in the order they are added.
 */
using System.Collections.Generic;
using System.Linq;
using Markers.WinkSystem.StationProgress;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
    public static class SequenceStationEdiData
    {
        public static (int, int) GetSizes()
        {
            // Always returns (6, 5); no input affects these numbers.
            int x = 6;
            int y = 5;
            
            return (x, y);
        }

        public static LongEntry[] CreateEntries()
        {
            var result = new List<LongEntry>();
            
           // There are seventeen long keys: seven recipe id and time pairs (the seventh spelled
           // with an x suffix), then Slots, RecipeCounter and CreationEndTime.
           result.Add(CreateEntry("RecipeId1"));
           result.Add(CreateEntry("RecipeTime1"));
           result.Add(CreateEntry("RecipeId2"));
           result.Add(CreateEntry("RecipeTime2"));
           result.Add(CreateEntry("RecipeId3"));
           result.Add(CreateEntry("RecipeTime3"));
           result.Add(CreateEntry("RecipeId4"));
           result.Add(CreateEntry("RecipeTime4"));
           result.Add(CreateEntry("RecipeId5"));
           result.Add(CreateEntry("RecipeTime5"));
           result.Add(CreateEntry("RecipeId6"));
           result.Add(CreateEntry("RecipeTime6"));
           result.Add(CreateEntry("RecipeId7x"));
           result.Add(CreateEntry("RecipeTime7x"));
           result.Add(CreateEntry("Slots"));
           result.Add(CreateEntry("RecipeCounter"));
           result.Add(CreateEntry("CreationEndTime"));
            
            return result.ToArray();
        }

        static LongEntry CreateEntry(string key)
        {
            return new LongEntry()
            {
                Key = key
            };
        }

        static StringEntry CreateStringEntry(string key)
        {
            // StringEntry's key field is lowercase, unlike LongEntry's Key.
            return new StringEntry()
            {
                key = key
            };
        }
        
        public static StringEntry[] CreateStringEntries()
        {
            var result = new List<StringEntry>();
            
            result.Add(CreateStringEntry("ResultId"));
            
            return result.ToArray();
        }
    }
}
