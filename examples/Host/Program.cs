// The host: plays Unity's part (see DESIGN.md "The host"). Filled by the foundation issue.
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
