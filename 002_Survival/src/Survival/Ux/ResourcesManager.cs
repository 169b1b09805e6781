using System.Collections.Generic;
using System.Linq;
using Containers.Controllers;
using Spreadsheets.Stepables;
using Things.Enums;

namespace Survival.Ux
{
    public class ResourcesManager : IStepable
    {
        private readonly List<ResourcesId> _resourcesIds;
        private readonly List<ResourceInstance> _instances;
        private readonly ResourcesDataBase _db;
        private readonly StackContainer _container;
        private int _step;

        /// <summary>
        /// Each spot starts with the Health of its resource from the database, so it can be
        /// harvested that many times.
        /// </summary>
        public void Register(ResourcesId uid)
        {
            _resourcesIds.Add(uid);
            _instances.Add(new ResourceInstance
            {
                Counter = _db.Find(uid.Resource).Health,
                Uid = uid.Uid,
                Instance = uid
            });
        }

        /// <summary>
        /// Free use harvests nothing. Long use pushes half the resource Amount into the container.
        /// </summary>
        public void Take(ResourcesId uid, ThingUse use)
        {
            if (use == ThingUse.Free)
                return;
            
            if (uid == null)
                return;
            
            var item = _instances.FirstOrDefault(x => x.Uid == uid.Uid);
            if (item == null)
                return;
            
            if (item.Counter <= 0)
                return;
            
            item.Counter--;
            
            var resources = _db.Find(item.Instance.Resource);
            _container.Put(resources.Item, use == ThingUse.Long ? resources.Amount / 2 : resources.Amount);
            
            // Once the counter reaches zero the spot is marked empty and later takes push nothing.
            if(item.Counter <= 0)
                item.Instance.Empty();
        }

        public bool IsPaused => false;
    
        /// <summary>
        /// Marks as empty any registered spot whose uid has no tracked instance.
        /// </summary>
        public void Step()
        {
            foreach (var item in _resourcesIds.Where(item => _instances.All(x => x.Uid != item.Uid)))
                item.Empty();
        }
    }
}
