/// <summary>
/// The settings of one moving environment prefab.
/// </summary>
public class EnvironmentMobilePrefabProperties
{
}
