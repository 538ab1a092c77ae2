namespace DataAccess.Repository
{
    /// <summary>
    /// Two values compared by value, for composite dictionary keys.
    /// </summary>
    public readonly record struct Par<T1, T2>(T1 Primeiro, T2 Segundo);
}
