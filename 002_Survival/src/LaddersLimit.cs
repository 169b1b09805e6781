/*
 * Build limit with a fixed alert text; IsOk returns false for every position and construction.
 */
using DefaultNamespace.Preview.Limits;
using UnityEngine;

public class LaddersLimit : IBuildLimit
{
    public string AlertIfNotOk => "Слишком долго, попробуйте другое место";

    public bool IsOk(Vector3 position, NewBuild.GameDesignerData.NewConstructionsValue construction)
    {
        return false;
    }
}
