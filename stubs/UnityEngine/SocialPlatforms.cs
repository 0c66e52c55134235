// Stand-in for the UnityEngine engine (not available here): the namespace
// UnityEngine.SocialPlatforms, which the code names in a using line; no member of it is called.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}
