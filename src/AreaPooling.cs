/// <summary>
/// Recycles the road areas; NextAreaTrigger asks for the next one.
/// </summary>
public class AreaPooling : PiecePooling
{
    public static AreaPooling Instance;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public void SpawnArea()
    {
        SpawnPiece();
    }
}
