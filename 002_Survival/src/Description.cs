using System;

/// <summary>
/// One entry of the descriptions base, found by its Id.
/// </summary>
[Serializable]
public class Description
{
    public string Id;
}
