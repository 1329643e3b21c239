namespace Bejeweled.Model
{
    public enum GameplayFeature : uint
    {
        PieceProcessor = 1 << 0,
        FixtureProcessor = 1 << 1,
        Butterflies = 1 << 2,
        Moustaches = 1 << 3,
        Raindeers = 1 << 4,
        Alchemy = 1 << 5,
        NextFeature = 1 << 6, // For Add the next feature in the line, don't delete it
    }
}
