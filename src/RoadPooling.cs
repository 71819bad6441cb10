/// <summary>
/// Recycles the road pieces; RoadOnExit asks for the next one and hands its own piece back.
/// </summary>
public class RoadPooling : PiecePooling
{
    public static RoadPooling Instance;
    /// <summary>
    /// Same object as Instance; both are set in Awake.
    /// </summary>
    public static RoadPooling get;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        get = this;
    }

    public void Spawn()
    {
        SpawnPiece();
    }
}
