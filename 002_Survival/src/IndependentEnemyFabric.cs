/*
 * Spawns an independent enemy for a uid. Create picks a random RandomSpawnPoint in the scene,
 * instantiates the prefab from the prefab source there and sets up its components. It then
 * activates the object. Setup builds the model first because scale and health both read it. The
 * shared _place field is overwritten on every call.
 */
using DefaultNamespace.Data;
using DefaultNamespace.IndependentEnemies;
using DefaultNamespace.IndependentEnemies.Fabric;
using DefaultNamespace.IndependentEnemies.StandardComponents;
using DG.Tweening;
using Pathfinding;
using Survival.Ai.Components;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Targets.TargetRealisations;
using Survival;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

public class IndependentEnemyFabric : IIndependentEnemyFabric
{
    private readonly EnemyModels _enemyModels;
    private readonly ExperienceManager _experienceManager;
    private readonly IIndependentEnemyPrefabsSource _prefabsSource;
    private readonly DiContainer _di;
    private Transform _place;

    public GameObject Create(string uid)
    {
        _place = GetPlace();
        var go = Object.Instantiate(_prefabsSource.Get(uid));
        go.transform.position = _place.position;
        InitializeStandardComponents(uid, go);

        // Activation comes only after the model, scale, health and manager are set up.
        go.SetActive(true);
        return go;
    }

    private void InitializeStandardComponents(string uid, GameObject go)
    {
        var model = InitModel(uid, go);

        InitScale(model,go);
        InitHealth(model, go);
        InitManager(go);
           
    }

    private void InitScale(EnemyModel model, GameObject go)
    {
        
        // Starts at a random size between 0.5 and 1, then tweens to model.Scale over 2 seconds
        // with InOutSine easing.
        float scale = Random.Range(0.5f,1);
        go.transform.localScale = new Vector3(scale, scale, scale);
        
        DOTween.To(
                () => scale, 
                newValue => go.transform.localScale = new Vector3(newValue, newValue,newValue), 
                model.Scale, 
                2f)
            .SetEase(Ease.InOutSine);
    }

    private EnemyModel InitModel(string uid, GameObject go)
    {
        // Init is called on Copy() of the model for this uid, not on the value GetModel returns.
        var result = _enemyModels.GetModel(uid).Copy();
        result.Init(go);
        return result;
    }

    private void InitHealth(EnemyModel model, GameObject go)
    {
        go.GetOrAddComponent<DefaultHealth>().Init(model);
    }

    private void InitManager(GameObject go)
    {
        go.GetOrAddComponent<IndependentEnemyManager>().Init(go);
    }

    private Transform GetPlace()
    {
        var spawners = Object.FindObjectsOfType<RandomSpawnPoint>();

        // The integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1;
        // an empty scene makes this throw.
        return spawners[Random.Range(0, spawners.Length)].gameObject.transform;
    }
}
