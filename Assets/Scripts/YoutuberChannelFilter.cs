/// <summary>
/// Channel filter of the friends screen. The screen makes one beside its relation filter and its
/// channel popup list, but nothing is filtered through it, so it holds nothing.
/// </summary>
public class YoutuberChannelFilter
{
}
