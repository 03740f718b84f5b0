// Stand-in for the AdGeneration plugin's ad-slot settings: whether the slot is on screen.
[System.Serializable]
public class ADGProperties
{
    public bool IsVisible;

    /// <summary>A slot may be shown when it is not already on screen.</summary>
    public bool CheckShow
    {
        get { return !IsVisible; }
    }
}
