/*
 * A serializable struct of five short-named fields; assigning it copies every field.
 */
namespace Survival.MapEvents
{
	[System.Serializable]
	public struct EventJson
	{
		public string U;
		public bool S;
		public long T;
		public string[] R;
		public int D;
	}
}
