// Stand-in for the ads SDK's callback interface (MadEventHandler): told when a video has rewarded and closed.
public interface MadEventHandler
{
    void OnAdClosed(string page);
    void OnAdRewarded(string page);
}
