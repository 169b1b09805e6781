namespace DefaultNamespace
{
    public partial class TestAdvSwitch
    {
        /// <summary>Ads are on unless a test variant switches them off.</summary>
        public bool IsAdvEnable { get; set; } = true;

        /// <summary>Tells onState whether ads are on.</summary>
        public void Check(System.Action<bool> onState) => onState(IsAdvEnable);
    }
}
