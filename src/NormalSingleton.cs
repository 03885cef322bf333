namespace Singleton
{
    /// <summary>
    /// One instance of T for the whole program.
    /// </summary>
    public class NormalSingleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}
