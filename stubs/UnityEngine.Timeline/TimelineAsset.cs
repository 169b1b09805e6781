// Stand-in for UnityEngine.Timeline (Unity engine): a TimelineAsset is a blank playable asset.
namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset { }
}
