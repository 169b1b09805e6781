/*
 * A build limit that takes the preview trigger through a setter.
 */
namespace DefaultNamespace.Preview.Limits
{
    public interface IBuildLimitWithTrigger
    {
        public void SetTrigger(PreviewTrigger trigger);
    }
}
