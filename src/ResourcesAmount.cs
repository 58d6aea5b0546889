/*
 * Holds eight counts: four goods and four worker kinds. Each count can be reached by its field or
 * through a ResourceType indexer that returns a reference, so callers can read, assign or
 * increment a count in place. The copy constructor and WorkersTypes walk the enum through that
 * indexer.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    [Serializable]
    public class ResourcesAmount
    {
        public int food;
        public int wood;
        public int stone;
        public int gem;
        public int worker;
        public int fireman;
        public int wizard;
        public int humorist;

        public ResourcesAmount()
        {
        }

        public ResourcesAmount(ResourcesAmount other)
        {
            foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
            {
                this[type] = other[type];
            }
        }

        public ref int this[ResourceType type]
        {
            get
            {
                switch (type)
                {
                    case ResourceType.Res_Food: return ref food;
                    case ResourceType.Res_Wood: return ref wood;
                    case ResourceType.Res_Stone: return ref stone;
                    case ResourceType.Res_Gem: return ref gem;
                    case ResourceType.Res_Worker: return ref worker;
                    case ResourceType.Res_Fireman: return ref fireman;
                    case ResourceType.Res_Wizard: return ref wizard;
                    // Any unmatched value, including a number cast to ResourceType, lands on
                    // humorist.
                    default: return ref humorist;
                }
            }
        }

        public bool haveWorkers
        {
            get { return worker + fireman + wizard + humorist > 0; }
        }

        public List<ResourceType> WorkersTypes
        {
            // Keeps enum values from Res_Worker upward that have a positive count, so the enum's
            // order decides which kinds count as workers.
            get { return Enum.GetValues(typeof(ResourceType)).Cast<ResourceType>().Where(t => t >= ResourceType.Res_Worker && this[t] > 0).ToList(); }
        }

        /// <summary>
        /// Zeroes the four worker counts, leaves the goods alone, and returns this same instance so
        /// the call can be chained.
        /// </summary>
        public ResourcesAmount ResetWorkers()
        {
            worker = fireman = wizard = humorist = 0;
            return this;
        }

        public bool IsEnoughWorkers(ResourcesAmount need)
        {
            return worker >= need.worker && fireman >= need.fireman && wizard >= need.wizard && humorist >= need.humorist;
        }
    }
}
