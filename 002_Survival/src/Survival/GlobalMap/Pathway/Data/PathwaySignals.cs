/*
 * Bundles one instance of each pathway signal. Each is created with the bundle and held in a
 * readonly field, so everyone who reaches the same bundle subscribes and sends through the same
 * objects.
 */
using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    public class PathwaySignals
    {
        public readonly PathDistance PathDistance = new PathDistance();
        public readonly CreatePath CreatePath = new CreatePath();
        public readonly PathCreated PathCreated = new PathCreated();
        public readonly UpdatePath UpdatePath = new UpdatePath();
        public readonly СhangePath СhangePath = new СhangePath();
        public readonly PathDone PathDone = new PathDone();
    }
}
