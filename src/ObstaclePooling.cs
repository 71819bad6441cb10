/// <summary>
/// Recycles the obstacle groups; SpawnTrigger asks for the next one.
/// </summary>
public class ObstaclePooling : PiecePooling
{
    public static ObstaclePooling Instance;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public void Spawn()
    {
        SpawnPiece();
    }
}
