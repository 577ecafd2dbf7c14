// Stand-in for the game's online server (see README): filled by the online issues.
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
