/// <summary>
/// What a piece of sea stuff is; each SeaStuff kind sets its own before base.Start.
/// </summary>
public enum SeaStuffsType
{
    BackFishes,
    clouds,
    Fishes,
    Garbadge
}
