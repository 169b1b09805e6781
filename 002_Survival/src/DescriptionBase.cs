/*
 * Holds a serialized list of Description entries keyed by Id; AddData merges incoming entries,
 * replacing ones with the same Id, and GetDescription looks one up.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Description", fileName = "DescriptionBase")]
public class DescriptionBase : DownloadableScriptableObject
{
    [SerializeField] private List<Description> _descriptions = new List<Description>();

    public Description GetDescription(string id)
    {
       // SingleOrDefault returns default when no Id matches and throws if two entries share the
       // Id.
       return _descriptions.SingleOrDefault(x=>x.Id ==id);
    }
    
    public override void Clear()
    {
        _descriptions.Clear();
    }

    public void AddData(IEnumerable<Description> array)
    {
       
        foreach (var buildingBase in array)
        {
            // An existing entry with this Id is removed before the add, so the incoming entry ends
            // up last in the list.
            if (_descriptions.Any(f => f.Id == buildingBase.Id))
            {
                var description = _descriptions.Where(f => f.Id == buildingBase.Id).Select(f => f).FirstOrDefault();
                _descriptions.Remove(description);
            }

            _descriptions.Add(buildingBase);
        }
    }
}
