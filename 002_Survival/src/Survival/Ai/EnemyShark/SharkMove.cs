using System;
using System.Collections.Generic;
using DefaultNamespace.Survival.Ai.Enemy.Interfaces;
using Debugging;
using Other;
using Survival.Signals;
using Survival.Views;
using UnityEngine;
using UnityEngine.AI;
using Zenject;
using Random = UnityEngine.Random;

namespace Survival.Ai.EnemyShark
{
    public class SharkMove : MonoBehaviour, IEnemyMove, IEnemyAct
    {
        [SerializeField] private float _normalDeep;
        [SerializeField] private LayerMask _layerForAttack;
        [Inject] private EnemyActionDone _enemyActionDone;
        [Inject] private Movement _player;

        private Waypoints _patrolWayPoints;
        private Animator _animator;
        private Vector3 _nextPoint;

        private bool _patrol;
        private bool _moveToAttack;
        private bool _moveToPlayer;

        private float _speed;
        private float _deep;
        private float _acceleration;

        private Vector3? _target;
        private GameObject _targerBuilding;
        private bool _newPlayer;
        private bool _needDeep;
        private bool _actRotation;

        private string _uid;

        private bool _isPause;
        private int _missFrames;

        private List<Vector3> _path;
        private int _currentNode;
        private bool _knowAboutTutorialDone;

        private bool isGoal()
        {
            return Vector3.Distance(gameObject.transform.position, _target.Value) < 2;
        }

        private Vector3? GetNode()
        {
            try
            {
                if (_path == null || _currentNode >= _path.Count)
                {
                    return _target;
                }

                var node = _path[_currentNode];
                if (Vector3.Distance(gameObject.transform.position, new Vector3(node.x, gameObject.transform.position.y, node.z)) < 2)
                {
                    _currentNode++;
                    _onMoved?.Invoke(name, _currentNode);
                }

                return node;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private Vector3? ReturnNode()
        {
            try
            {
                if (_currentNode <= 1)
                {
                    return gameObject.transform.position;
                }

                var node = _path[_currentNode];
                if (isGoal())
                {
                    _currentNode--;
                }

                return node;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void Idle(params string[] parameters)
        {
            try
            {
                CheckParameters(parameters);
                if (_patrol == true)
                {
                    return;
                }

                if (_moveToAttack == true)
                {
                    return;
                }

                if (_target != null && Vector3.Distance(_nextPoint, _target.Value) < 40f)
                {
                    if (Physics.Raycast(_target.Value + new Vector3(0, 0.01f, 0), Vector3.down, 0.02f, _layerForAttack))
                    {
                        _moveToPlayer = true;
                        return;
                    }
                }

                if (_actRotation)
                {
                    ChangeAngleForLimit();
                    _actRotation = false;
                }

                CheckObjectsBeforeUs();
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void CheckParameters(string[] parameters)
        {
            try
            {
                foreach (var parameter in parameters)
                {
                    if (parameter == SharkConstants.DEEP_FULL)
                    {
                        _needDeep = true;
                    }

                    if (parameter == SharkConstants.DEEP_NO)
                    {
                        _needDeep = false;
                        _deep = _normalDeep;
                    }

                    if (parameter == SharkConstants.SELL_NEW_PLAYER)
                    {
                        _target = null;
                        _newPlayer = true;
                    }

                    if (parameter.Contains("building"))
                    {
                        _targerBuilding = null;
                        var split = parameter.Split('_');
                        var id = int.Parse(split[1]);
                        var buildings = FindObjectsOfType<SharkAttackBuilding>();
                        foreach (var building in buildings)
                        {
                            if (building.GetInstanceID() == id)
                            {
                                _targerBuilding = building.gameObject;
                                break;
                            }
                        }
                    }

                    if (parameter.Contains("path"))
                    {
                        _targerBuilding = null;
                    }
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        /// <summary>
        /// Fires the animation's trigger on the shark's animator; endAnimation runs once it is set.
        /// </summary>
        public void StartAnimation(string uid, Action endAnimation = null)
        {
            if (_animator == null)
                _animator = GetComponentInChildren<Animator>();
            _animator.SetTrigger(uid);
            endAnimation?.Invoke();
        }

        public void StartAnimation(int index, Action endAnimation = null) => StartAnimation(index.ToString(), endAnimation);

        public GameObject MoveToNearObject(float acceleration, Action endMove)
        {
            try
            {
                _animator.SetTrigger(SharkConstants.MOVE_TO_ATTACK);

                var near = GetNearObject();
                var deep = UnityEngine.Random.Range(2f, 3f);

                var sharkMove = gameObject.AddComponent<SharkMove>();
                sharkMove.enabled = false;
                sharkMove._player = _player;
                sharkMove._layerForAttack = _layerForAttack;
                sharkMove._normalDeep = _normalDeep;
                sharkMove._uid = _uid;
                sharkMove._animator = _animator;
                sharkMove._animator.ResetTrigger(SharkConstants.MOVE_TO_ATTACK);
                sharkMove._animator.SetTrigger(SharkConstants.RESET);

                sharkMove._speed = _speed;
                sharkMove._acceleration = acceleration;
                sharkMove._target = near.Value + new Vector3(0, deep, 0);
                sharkMove._patrolWayPoints = _patrolWayPoints;
                sharkMove._path = _path;
                sharkMove._currentNode = _currentNode;
                sharkMove._enemyActionDone = _enemyActionDone;
                sharkMove._needDeep = _needDeep;
                sharkMove._deep = deep;
                sharkMove.enabled = true;
                sharkMove._patrol = false;
                _moveToAttack = false;
                _patrol = false;
                sharkMove._moveToAttack = true;
                _path = null;
                _currentNode = 0;
                _needDeep = false;
                enabled = false;
                Destroy(this);
                if (endMove != null)
                {
                    sharkMove.DelayMethod(2f, endMove);
                }

                return gameObject;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private GameObject ResetAtack()
        {
            try
            {
                var sharkMove = gameObject.AddComponent<SharkMove>();
                sharkMove.enabled = false;
                sharkMove._player = _player;
                sharkMove._layerForAttack = _layerForAttack;
                sharkMove._normalDeep = _normalDeep;
                sharkMove._uid = _uid;
                sharkMove._animator = _animator;
                sharkMove._animator.SetTrigger(SharkConstants.RESET);

                sharkMove._speed = _speed;
                sharkMove._acceleration = _acceleration;
                sharkMove._target = _target;
                sharkMove._patrolWayPoints = _patrolWayPoints;
                sharkMove._path = _path;
                sharkMove._currentNode = _currentNode;
                sharkMove._enemyActionDone = _enemyActionDone;
                sharkMove._needDeep = _needDeep;
                sharkMove._deep = _deep;
                sharkMove.enabled = true;
                sharkMove._patrol = _patrol;
                _moveToAttack = false;
                _patrol = false;
                sharkMove._moveToAttack = false;
                _path = null;
                _currentNode = 0;
                _needDeep = false;
                enabled = false;
                Destroy(this);
                return gameObject;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void MoveTo(float acceleration, Action startAttack = null)
        {
            try
            {
                _animator.SetTrigger(SharkConstants.MOVE_TO_ATTACK);

                var near = GetNearObject();
                var deep = UnityEngine.Random.Range(2f, 3f);

                var sharkMove = gameObject.AddComponent<SharkMove>();
                sharkMove.enabled = false;
                sharkMove._player = _player;
                sharkMove._layerForAttack = _layerForAttack;
                sharkMove._normalDeep = _normalDeep;
                sharkMove._uid = _uid;
                sharkMove._animator = _animator;
                sharkMove._animator.ResetTrigger(SharkConstants.MOVE_TO_ATTACK);
                sharkMove._animator.SetTrigger(SharkConstants.RESET);

                sharkMove._speed = _speed;
                sharkMove._acceleration = acceleration;
                sharkMove._target = near.Value + new Vector3(0, deep, 0);
                sharkMove._patrolWayPoints = _patrolWayPoints;
                sharkMove._path = _path;
                sharkMove._currentNode = _currentNode;
                sharkMove._enemyActionDone = _enemyActionDone;
                sharkMove._needDeep = _needDeep;
                sharkMove._deep = deep;
                sharkMove.enabled = true;
                sharkMove._patrol = false;
                _moveToAttack = false;
                _patrol = false;
                sharkMove._moveToAttack = true;
                _path = null;
                _currentNode = 0;
                _needDeep = false;
                enabled = false;
                Destroy(this);
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void SetUid(string uid)
        {
            _uid = uid;
        }

        private void Update()
        {
            try
            {
                if (_isPause == true)
                {
                    return;
                }

                if (_newPlayer == true)
                {
                    _target = _player.transform.position;
                    _newPlayer = false;
                }

                if (_target == null)
                {
                    _target = transform.position;
                }

                if (_needDeep == true && Physics.Raycast(transform.localPosition + new Vector3(0f, 0.1f, 0f),
                    Vector3.down, out var hits, 4f))
                {
                    _deep += 1f * Time.deltaTime;
                    if (Physics.Raycast(transform.localPosition + new Vector3(0f, 0.1f, 0f), Vector3.down,
                        out var _, 2f))
                    {
                        _deep += 1f * Time.deltaTime;
                    }
                }

                _nextPoint = GetNode() ?? _target.Value;
                _nextPoint = new Vector3(_nextPoint.x, _deep, _nextPoint.z);
                if (Physics.Raycast(transform.position, _nextPoint - transform.position, out var hit, 70f,
                    _layerForAttack))
                {
                    if (Vector3.Distance(hit.point, transform.position) > 5f)
                    {
                        _nextPoint = new Vector3(_nextPoint.x, _deep - 1, _nextPoint.z);
                    }
                }

                var speed = _speed * Time.deltaTime;
                var rotation =
                    Quaternion.LookRotation(new Vector3(_nextPoint.x, transform.position.y, _nextPoint.z) -
                                            transform.position);


                transform.rotation = Quaternion.Slerp(transform.rotation, rotation,
                    _acceleration * Time.deltaTime);
                transform.position = Vector3.MoveTowards(transform.position, _nextPoint, speed);
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void ChangeAngleForLimit()
        {
            try
            {
                var dd = UnityEngine.Random.Range(-360f, 360f);
                transform.rotation = Quaternion.Euler(transform.eulerAngles + new Vector3(0, dd, 0));
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void CheckObjectsBeforeUs()
        {
            try
            {
                if (Physics.Raycast(transform.position - new Vector3(0f, 0.45f, 0f),
                    transform.TransformDirection(Vector3.forward), out var hit, 3f))
                {
                    if (hit.transform.gameObject.layer == LayerMask.NameToLayer(LayerController.PLAYER))
                    {
                        PlayerAttack();
                    }

                    if (hit.transform.gameObject.layer == LayerMask.NameToLayer(LayerController.RAFT))
                    {
                        RaftAttack();
                    }

                    if (Physics.Raycast(transform.position,
                        _nextPoint - transform.position + new Vector3(0, Random.Range(0.5f, 1f), 0), out hit, 18f))
                    {
                        if (hit.transform.gameObject.layer == LayerMask.NameToLayer(LayerController.DEFAULT))
                        {
                            ChangeAngleForLimit();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void PlayerAttack()
        {
            try
            {
                _animator.SetTrigger(SharkConstants.ATTACK);
                KickEvent?.Invoke();
                OnEndMove();
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void RaftAttack()
        {
            try
            {
                var list = FindObjectsOfType<RaftView>();
                foreach (var buildingView in list)
                {
                    buildingView.gameObject.SetActive(false);
                }

                FindObjectOfType<UIRaftDead>(true).PopUp();
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void OnEndMove()
        {
            try
            {
                _ = TryGetComponent<SharkMove>(out var sharkMove);
                if (sharkMove == null)
                {
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                    var newSharkMove = gameObject.AddComponent<SharkMove>();
                    newSharkMove.enabled = false;
                    newSharkMove._player = _player;
                    newSharkMove._layerForAttack = _layerForAttack;
                    newSharkMove._normalDeep = _normalDeep;
                    newSharkMove._animator = _animator;
                    newSharkMove._uid = _uid;
                    newSharkMove._speed = _speed;
                    newSharkMove._acceleration = _acceleration;
                    newSharkMove._target = _target;
                    newSharkMove._needDeep = _needDeep;
                    newSharkMove._deep = _normalDeep;
                    newSharkMove._enemyActionDone = _enemyActionDone;
                    newSharkMove.enabled = true;
                    _patrol = true;
                    _moveToPlayer = false;
                    enabled = false;
                    Destroy(this);
                    return;
                }

                _moveToAttack = false;
                this.DelayMethod(1.3f, () => { _animator.transform.localEulerAngles = new Vector3(0, 0, 0); });
                this.DelayMethod(25.8f, () =>
                {
                    enabled = false;
                    sharkMove.enabled = true;
                    Destroy(this);
                });
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private Vector3? GetNearObject()
        {
            try
            {
                if(_target != null)
                    return _target + new Vector3(0, Random.Range(0.1f, 0.3f), 0);
                var delta = transform.localPosition / 6f;
                delta += new Vector3(0, Random.Range(4f, 8f), 0);
                return _player.transform.localPosition - delta;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void NextPoint()
        {
            try
            {
                _nextPoint = GetNode() ?? _target.Value;
                _nextPoint = new Vector3(_nextPoint.x, _deep, _nextPoint.z);
                if (Physics.Raycast(transform.position, _nextPoint - transform.position, out var hit, 70f,
                    _layerForAttack))
                {
                    if (Vector3.Distance(gameObject.transform.position + new Vector3(0, 4f, 0), _nextPoint) < 5f)
                    {
                        Debug.LogWarning(_nextPoint);
                        UnityEngine.Object.Destroy(gameObject);
                        return;
                    }

                    _nextPoint = new Vector3(_nextPoint.x, _deep - 1, _nextPoint.z);
                }

                if (Vector3.Distance(gameObject.transform.position, _nextPoint) < 2f)
                {
                    _patrol = false;
                    _target = null;
                    _path = null;
                    _currentNode = 0;
                    _deep = _normalDeep;
                    _needDeep = false;
                    _enemyActionDone.Fire(IEnemyAlerts.ACTION_DONE_SHARK);
                    return;
                }

                if (Vector3.Distance(_nextPoint, transform.position) < 15f)
                {
                    _actRotation = true;
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void OnEndRotation()
        {
            _target = null;
            _actRotation = false;
        }

        private float GetTime(Vector3 endPoint)
        {
            try
            {
                if (gameObject.transform.position.x > endPoint.x)
                {
                    var dd = Mathf.DeltaAngle(gameObject.transform.eulerAngles.y, 180f);
                    Debug.Log($"time {dd / 25f}");
                    return dd / 25f;
                }
                else
                {
                    var dd = Mathf.DeltaAngle(gameObject.transform.eulerAngles.y, 0);
                    Debug.Log($"time  tt {gameObject.transform.eulerAngles.y} {dd / 25f}");
                    return dd / 25f;
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void Stop()
        {
            _moveToAttack = false;
            _moveToPlayer = false;
            _patrol = false;
            _target = transform.position;
            _path = null;
            _currentNode = 0;
        }

        public void Pause()
        {
            _isPause = true;
        }

        public void Resume()
        {
            _isPause = false;
        }

        /// <summary>
        /// Swims straight to the point, arriving in the given time.
        /// </summary>
        public void Move(Vector3 point, float time)
        {
            _patrol = false;
            _path = null;
            _currentNode = 0;
            _target = point;
            _speed = time > 0f ? Vector3.Distance(transform.position, point) / time : _speed;
        }

        private void OnEndAnimation()
        {
            _ = TryGetComponent<Animator>(out var ani);
        }

        public void Listen()
        {
        }

        public void Unlisten()
        {
        }

        private void OnDrawGizmos()
        {
#if UNITY_EDITOR
            return;
#endif
        }

        private void Show(float size)
        {
            Gizmos.color = Color.blue;
            if (_target != null)
            {
                Gizmos.DrawSphere((Vector3)_target + new Vector3(0, 1f, 0), 0.2f * size);
            }

            var node = GetNearObject();

            Gizmos.color = Color.red;
            var pos = _patrolWayPoints.GetCurrentPoint();
            if (!_patrol)
            {
                pos = _target == null ? transform.position : _target.Value;
                pos += _player.transform.position + Vector3.up * 2 +
                       (Vector3.right * UnityEngine.Random.Range(3f, 3f)) +
                       ((Vector3.forward - _player.transform.position).normalized * 4f);
            }

            Gizmos.DrawSphere(pos, 1.2f * size);
            Gizmos.color = Color.yellow;
            if (node != null)
            {
                Gizmos.DrawSphere(node.Value, 0.4f * size);
            }

            for (var index = 0; index < _currentNode; index++)
            {
                Debug.DrawRay(_path[index] + new Vector3(0, 2f, 0), Vector3.up * 8f, Color.green);
                Debug.DrawLine(_path[index] - new Vector3(0, 3f, 0),
                    _path[index + 1 >= _path.Count ? index : index + 1] + new Vector3(0, 4f, 0),
                    Color.green);
                Gizmos.DrawSphere(_path[index], 0.35f * size);
            }
        }

        private List<DefaultNamespace.Survival.Ai.Enemy.Step> _sequence;
        private Action<string, int> _onMoved;
        private readonly GuyMove _isGuyMove = new GuyMove();

        public void Prepare(List<DefaultNamespace.Survival.Ai.Enemy.Step> sequence) => _sequence = sequence;

        /// <summary>
        /// At its place (its target reached) or on the move.
        /// </summary>
        public GlobalMap.Data.PositionType GetPositionState() =>
            _target == null || Vector3.Distance(transform.position, _target.Value) < 2 ? GlobalMap.Data.PositionType.POSITION : GlobalMap.Data.PositionType.InMove;

        public void InitializeEvent(Action<string, int> onMoved) => _onMoved = onMoved;

        public Signal<bool> GetIsGuyMove() => _isGuyMove;

        /// <summary>
        /// The shark struck the player.
        /// </summary>
        public event Action KickEvent;

        public class GuyMove : Signal<bool>
        {
        }
    }
}
