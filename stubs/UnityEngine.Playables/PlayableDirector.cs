// Stand-in for UnityEngine.Playables (Unity engine): a PlayableDirector holds its asset; Play builds its graph
// and starts its clock (time runs with the game's time until Pause or Stop; Stop drops the graph and rewinds).
// Nothing is evaluated.
namespace UnityEngine.Playables
{
    public class PlayableAsset : ScriptableObject { }

    public struct PlayableGraph
    {
        internal bool Valid;
        public bool IsValid() { return Valid; }
    }

    public class PlayableDirector : Behaviour
    {
        double _time;
        float _startedAt = -1f;

        public PlayableAsset playableAsset { get; set; }
        public PlayableGraph playableGraph { get; private set; }
        public double time
        {
            get { return _startedAt < 0f ? _time : _time + (Time.time - _startedAt); }
            set { _time = value; if (_startedAt >= 0f) _startedAt = Time.time; }
        }

        public void Play()
        {
            playableGraph = new PlayableGraph { Valid = true };
            if (_startedAt < 0f) _startedAt = Time.time;
        }
        public void Pause() { _time = time; _startedAt = -1f; }
        public void Stop()
        {
            playableGraph = new PlayableGraph();
            _time = 0;
            _startedAt = -1f;
        }
    }
}
