/*
 * Removes a barrier once the tutorial is done and no foundation lies beneath it, and shows a
 * warning if a construction stands inside it. About every three seconds, and whenever an alert
 * object enters its trigger, it hands DestroyBarrier to the tutorial state's Listen.
 * DestroyBarrier checks the ground with a downward ray, scans the barrier's box, records a zero
 * spend and destroys the object. Nothing runs while Initializor.IsOddInitialized is set.
 */
using Zenject;
using Construct.Replace.Signals;
using DefaultNamespace;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Statistics;
using UnityEngine;
using Survival.Signals;

public class ColliderBarrier : MonoBehaviour
{
    [Zenject.Inject]
    private TutorialDone _onTutorialDone;
    [Zenject.Inject]
    private StatisticsManager _statistics;
    [Inject]
    private AlertsShow _alertsShow;
    [SerializeField]
    private Collider _collider;
    [SerializeField]
    private Collider _trigger;

    private int _foundationLayer;
    private float _startTime=0f;
    private float _updateTime= 3f;
    private void Start()
    {
        if (Initializor.IsOddInitialized)
            return;

        // This is a bit mask, not a layer index: layer 8 gives 256, which is the form
        // Physics.Raycast takes as its layer mask.
        _foundationLayer = 1 << LayerMask.NameToLayer("Foundation");
    }

    void Update()
    {
        if (Initializor.IsOddInitialized)
            return;

        if (_startTime > _updateTime)
        {
            CheckFoundationRay();
            _startTime = 0;
        }

        _startTime += Time.deltaTime;
    }
    private void CheckFoundationRay()
    {
        _onTutorialDone.GlobalState.Listen(false, DestroyBarrier);
    }

    private void DestroyBarrier(bool isTutorialDone)
    {
        if (!Physics.Raycast(transform.position, Vector3.down, 10f, _foundationLayer) && isTutorialDone)
        {
            var extends = _collider.bounds.extents;
            // OverlapBoxNonAlloc fills at most these 10 slots and leaves the rest null, which is
            // why the loop below checks for null.
            var results = new Collider[10];
            
            Physics.OverlapBoxNonAlloc(transform.position, extends, results, transform.rotation);

            foreach (var result in results)
            {
                if (result != null)
                {
                    if (result.TryGetComponent(out ConstructionInstanceView view))
                        _alertsShow.ShowMessage("Замечен строитель!", Color.red);
                }
            }

            _statistics.OnZeroSpend();

            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Survival.Model.Alerts.Alert>() != null)
        {
            _onTutorialDone.GlobalState.Listen(false, DestroyBarrier);
        }
    }
}
