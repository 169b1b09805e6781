/*
 * Picks at random what an island yields. ResOnIslandData chooses one resource set for the island,
 * and each Res in that set picks one drop per take. Both test a roll against bands laid from 100
 * downward, one per entry, each as wide as its chance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DropContainers.Resource;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace Survival.Islands.ResOnIsland.Model
{
    [Serializable]
    public class Res
    {
        public ResType Type;
        public int HitsForTake;
        public int SummaryResForTake;
        public string Tools;
        public List<DropsInRes> Drops;
        public DropContainersData.ItemWithQuantity GetRandomRes()
        {
            var intForRandom = 100;
            // Unity's integer Random.Range excludes its maximum, so the roll lies in 0 to
            // SummaryResForTake minus 1.
            var mainProcent = Random.Range(0, SummaryResForTake);
            foreach (var res in Drops)
            {
                var fromRes = intForRandom - res.Probality;
                var procentFromThis = Random.Range(fromRes, intForRandom);
                // A band runs from fromRes to a randomly drawn top. With a roll of 75, a first
                // chance of 30 gives fromRes 70, and a drawn top of 80 returns that drop.
                // Otherwise the next band starts below 70, and null comes back when no band
                // matches.
                if (mainProcent >= fromRes && mainProcent <= procentFromThis)
                {
                    return new DropContainersData.ItemWithQuantity(res.Item, res.Quantity);
                }
                else
                {
                    intForRandom = fromRes;
                }
            }

            return null;
        }
    }

    [CreateAssetMenu]
    public class ResOnIslandData : DownloadableScriptableObject
    {
        [SerializeField, FormerlySerializedAs("_resources")]
        private List<ResOnIslandModel> _res;


        public List<Res> GetResForIsland(string islandIndex)
        {
            var intForRandom = 100;
            var mainProcent = Random.Range(0, intForRandom);
            foreach (var res in _res.Where(x => x.IslandIndex == islandIndex))
            {
                var fromRes = intForRandom - res.ProcentFromThis;
                var procentFromThis = Random.Range(fromRes, intForRandom);
                if (mainProcent >= fromRes && mainProcent <= procentFromThis)
                {
                    return res.Resources;
                }

                intForRandom = fromRes;
            }


            // With no band hit, the island's last entry is used; Last throws when the island has
            // no entry at all.
            return _res.Last(x => x.IslandIndex == islandIndex).Resources;
        }


        public int GetTimeToRegenerate(string islandIndex)
        {
            // Regeneration time and shown items come from the island's first entry; First throws
            // when there is none.
            return _res.First(x => x.IslandIndex == islandIndex).TimeLive;
        }


        public List<string> GetShowInWindowResForIsland(string islandIndex)
        {
            return _res.First(x => x.IslandIndex == islandIndex).ShowItems;
        }
    }
}
